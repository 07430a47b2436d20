// Stands in for the PushSharp.Client library (Google Cloud Messaging on the device): registration and message delivery.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android;
using Android.App;
using Android.Content;

namespace PushSharp.Client
{
    public static class Constants
    {
        public const string PERMISSION = "com.google.android.c2dm.permission.SEND";
        public const string INTENT_FROM_GCM_MESSAGE = "com.google.android.c2dm.intent.RECEIVE";
        public const string INTENT_FROM_GCM_REGISTRATION_CALLBACK = "com.google.android.c2dm.intent.REGISTRATION";
        public const string INTENT_FROM_GCM_LIBRARY_RETRY = "com.google.android.gcm.intent.RETRY";
        internal const string EXTRA_REGISTRATION_ID = "registration_id";
    }

    public static class PushClient
    {
        /// <summary>Every stand-in device carries the push service, so there is nothing to refuse.</summary>
        public static void CheckDevice(Context context)
        {
        }

        /// <summary>Throws unless the app's manifest asks for the permissions push needs.</summary>
        public static void CheckManifest(Context context)
        {
            var manifest = XDocument.Load(Path.Combine(DeviceHost.AppFolder ?? "", "Properties", "AndroidManifest.xml")).Root;
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var permissions = manifest.Elements("uses-permission").Select(e => (string)e.Attribute(android + "name")).ToList();
            foreach (var permission in new[] { "com.google.android.c2dm.permission.RECEIVE", (string)manifest.Attribute("package") + ".permission.C2D_MESSAGE" })
            {
                if (!permissions.Contains(permission)) throw new InvalidOperationException("Application does not define permission " + permission);
            }
        }

        /// <summary>Gives the device its registration id (made once, kept in the data folder) and reports it to the app's push service.</summary>
        public static void Register(Context context, params string[] senderIds)
        {
            string file = Path.Combine(DeviceHost.DataFolder, "gcm_registration_id");
            lock (typeof(PushClient))
            {
                if (!File.Exists(file))
                {
                    Directory.CreateDirectory(DeviceHost.DataFolder);
                    File.WriteAllText(file, "APA91" + Guid.NewGuid().ToString("N"));
                }
            }
            var intent = new Intent(Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK);
            intent.PutExtra(Constants.EXTRA_REGISTRATION_ID, GetRegistrationId(context));
            Gcm.Deliver(intent);
        }

        /// <summary>The registration id, or "" before Register.</summary>
        public static string GetRegistrationId(Context context)
        {
            string file = Path.Combine(DeviceHost.DataFolder, "gcm_registration_id");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }
    }

    /// <summary>Host hook: the push network. A message reaches the app as GCM delivers it.</summary>
    public static class Gcm
    {
        /// <summary>Delivers a message (its data as string extras) to the app's push receiver on the UI thread, which hands it to the push service's OnMessage on a worker thread.</summary>
        public static void SendMessage(IDictionary<string, string> data)
        {
            var intent = new Intent(Constants.INTENT_FROM_GCM_MESSAGE);
            foreach (var pair in data)
            {
                intent.PutExtra(pair.Key, pair.Value);
            }
            Deliver(intent);
        }

        internal static void Deliver(Intent intent)
        {
            var receiver = DeviceHost.ClientAssembly == null ? null : DeviceHost.ClientAssembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && IsReceiver(t.BaseType));
            if (receiver != null)
            {
                DeviceHost.Post(() => ((BroadcastReceiver)Activator.CreateInstance(receiver)).OnReceive(Application.Context, intent));
            }
        }

        static bool IsReceiver(Type type)
        {
            for (; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(PushHandlerBroadcastReceiverBase<>)) return true;
            }
            return false;
        }
    }

    /// <summary>Receives GCM intents and passes them to the app's push service.</summary>
    public abstract class PushHandlerBroadcastReceiverBase<TService> : BroadcastReceiver where TService : PushHandlerServiceBase
    {
        public override void OnReceive(Context context, Intent intent)
        {
            var service = Activator.CreateInstance<TService>();
            DeviceHost.RunInBackground(() => service.Handle(context, intent));
        }
    }

    /// <summary>The app's push service: an IntentService that turns GCM intents into these calls.</summary>
    public abstract class PushHandlerServiceBase : IntentService
    {
        protected PushHandlerServiceBase(params string[] senderIds)
        {
            this.SenderIds = senderIds;
        }

        internal string[] SenderIds { get; private set; }

        protected abstract void OnRegistered(Context context, string registrationId);
        protected abstract void OnUnRegistered(Context context, string registrationId);
        protected abstract void OnMessage(Context context, Intent intent);
        protected abstract void OnError(Context context, string errorId);

        internal void Handle(Context context, Intent intent)
        {
            if (intent.Action == Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK)
            {
                this.OnRegistered(context, intent.GetStringExtra(Constants.EXTRA_REGISTRATION_ID));
            }
            else if (intent.Action == Constants.INTENT_FROM_GCM_MESSAGE)
            {
                this.OnMessage(context, intent);
            }
        }
    }
}
