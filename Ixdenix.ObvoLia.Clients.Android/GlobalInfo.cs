/*
 * Reads and writes the client's persisted identity values in the private shared-preferences file
 * named "app". These are the app token, user token, device id and registration id, each under its
 * own key. Every setter and delete opens a fresh editor and commits it. Every getter reads
 * straight from the same file, so values survive restarts and any GlobalInfo instance sees them.
 * The configuration service URL comes from an environment variable with a built-in fallback, and
 * the app id and secret are fixed strings.
 */
using System;
using Android.Content;
using System.Collections.Generic;
using Android.App;

namespace Ixdenix.ObvoLia.Clients.Android
{
    /// <summary>
    /// Pairs a cached value with the time it was stored; Inserted is nullable, so an entry can
    /// exist without a timestamp.
    /// </summary>
    public class CacheObject
    {
        public object Data { get; set; }
        public DateTime? Inserted { get; set; }
    }

    public class GlobalInfo : IGlobalInfo
	{
        public string ConfigurationApiUrl
        {
            // The environment variable wins when it is set; when it is absent, the null-coalescing
            // operator returns the built-in address.
            get { return Environment.GetEnvironmentVariable("OBVOLIA_CONFIGURATION_API_URL") ?? "https://api-pro.shopconfig.example/Obvolia/PooObvoLiaStartupService.svc"; }
        }

        public string AppId
        {
            get { return "YOUR_APP_ID"; }
        }

        public string AppSecret
        {
            get { return "YOUR_APP_SECRET"; }
        }

        public void SetAppToken(string appToken)
        {
            var editor = Application.Context.GetSharedPreferences("app", FileCreationMode.Private).Edit();
            editor.PutString("app_token", appToken);
            // Commit writes the change to storage before returning; its success flag is ignored
            // here.
            editor.Commit();
        }

        public void DeleteAppToken()
        {
            var editor = Application.Context.GetSharedPreferences("app", FileCreationMode.Private).Edit();
            editor.Remove("app_token");
            editor.Commit();
        }

        public string GetAppToken()
        {
            // Returns null when no app token has been stored, or after DeleteAppToken.
            return Application.Context.GetSharedPreferences("app", FileCreationMode.Private).GetString("app_token", null);
        }

        public void SetUserToken(string userToken)
        {
            var editor = Application.Context.GetSharedPreferences("app", FileCreationMode.Private).Edit();
            editor.PutString("user_token", userToken);
            editor.Commit();
        }

        public string GetUserToken()
        {
            return Application.Context.GetSharedPreferences("app", FileCreationMode.Private).GetString("user_token", null);
        }

        /// <summary>
        /// Removes the user_token key, the one SetUserToken writes and GetUserToken reads, so
        /// GetUserToken then returns null.
        /// </summary>
        public void DeleteLoginToken()
        {
            var editor = Application.Context.GetSharedPreferences("app", FileCreationMode.Private).Edit();
            editor.Remove("user_token");
            editor.Commit();
        }

        public void SetDeviceId(string deviceId)
        {
            var editor = Application.Context.GetSharedPreferences("app", FileCreationMode.Private).Edit();
            editor.PutString("device_id", deviceId);
            editor.Commit();
        }

        public string GetDeviceId()
        {
            return Application.Context.GetSharedPreferences("app", FileCreationMode.Private).GetString("device_id", null);
        }

        public void DeleteDeviceId()
        {
            var editor = Application.Context.GetSharedPreferences("app", FileCreationMode.Private).Edit();
            editor.Remove("device_id");
            editor.Commit();
        }

        public void SetRegistrationId(string registrationId)
        {
            var editor = Application.Context.GetSharedPreferences("app", FileCreationMode.Private).Edit();
            editor.PutString("registration_id", registrationId);
            editor.Commit();
        }

        public string GetRegistrationId()
        {
            return Application.Context.GetSharedPreferences("app", FileCreationMode.Private).GetString("registration_id", null);
        }

        public void DeleteRegistrationId()
        {
            var editor = Application.Context.GetSharedPreferences("app", FileCreationMode.Private).Edit();
            editor.Remove("registration_id");
            editor.Commit();
        }
    }
}
