/*
 * Logs the user out by opening a logout web page whose address comes from the startup
 * configuration, then clearing stored credentials and moving to OffersActivity. OnCreate gives the
 * cache the connectivity manager, reads the API configuration through the cache and loads the
 * logout URL into a WebView. When the page finishes or fails, the login token, app token, device
 * id and registration id are all deleted. If configuration or URL is missing, only the two tokens
 * are deleted.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.ObvoLia.ServiceLayer.Sdk;

namespace Ixdenix.ObvoLia.Clients.Android
{
    [Activity (Label = "ObvoLia", MainLauncher = false, Icon = "@drawable/icon")] 
    public class LogoutActivity : Activity
    {
        private ICacheProvider cacheProvider;
        private IGlobalInfo globalInfo;

       public LogoutActivity(ICacheProvider cacheProvider,
                        IGlobalInfo globalInfo)
        {
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
        }

       /// <summary>
       /// Builds the activity with a cache whose entries last five minutes and a new GlobalInfo.
       /// </summary>
       public LogoutActivity()
            : this(cacheProvider:new CacheProvider(System.TimeSpan.FromMinutes(5)),
                    globalInfo:new GlobalInfo())
        {
            
        }

        /// <summary>
        /// Starts the home screen as a new task instead of calling the base method, so Back leaves
        /// the app rather than returning to the previous screen.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(ActivityFlags.NewTask);
            this.StartActivity(intent);
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnCreate(Bundle bundle)
        {
            
            base.OnCreate(bundle);

            
            var connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);
            // The cache gets the connectivity manager before the GetFromCache call below.
            cacheProvider.SetManager(connectivityManager);
             
            SetContentView (Resource.Layout.Logout);

            var webView = FindViewById<WebView>(Resource.Id.logoutWebView);
            var client = new WebViewClientEventBased();
            webView.SetWebViewClient(client);

            CookieManager.Instance.SetAcceptCookie(true);
            webView.Settings.JavaScriptEnabled = true;
   
            client.OnStarted+=(sender,e)=>
            {

            };

            // Fires when the logout page has loaded; the stored values are cleared only after the
            // server page has run.
            client.OnLoaded+=(sender,e)=>
            {

                globalInfo.DeleteLoginToken();
                globalInfo.DeleteAppToken();
                globalInfo.DeleteDeviceId();
                globalInfo.DeleteRegistrationId();
                StartActivity(typeof(OffersActivity));
            };

            // A page error ends the logout the same way, so local credentials are cleared even if
            // the server page cannot be reached.
            client.OnError+=(sender,e)=>
            {
                        
                globalInfo.DeleteLoginToken();
                globalInfo.DeleteAppToken();
                globalInfo.DeleteDeviceId();
                globalInfo.DeleteRegistrationId();
                StartActivity(typeof(OffersActivity));
           };

            try
            {
                       
                // Cached under the key "ObvoLiaStartupService.GetApis"; the factory runs only when
                // no usable cached entry exists.
                var response = cacheProvider.GetFromCache<Ixdenix.Api.ServiceLayer.Contract.GetApisResponse>(()=>{

                     try
                     {                 
                        var api = new ObvoLiaStartupService(globalInfo.ConfigurationApiUrl);
                        var apisResponse = api.GetApis();
                        if (apisResponse==null || apisResponse.Result==null)
                            throw new Exception("Configuration data are missing");
                        return apisResponse;
                     }
                     catch( Exception ex)
                     {
                        // Any failure in the factory, including a null result, is turned into
                        // ApiEmptyResult so the outer catch handles it.
                        throw new ApiEmptyResult();
                     }
                        
                    } ,"ObvoLiaStartupService.GetApis");

                 // A missing logout URL is handled like missing configuration, by the catch below.
                 if (response.Result.UserLogoutPageUrl == null)
                    throw new ApiEmptyResult();

                webView.LoadUrl(response.Result.UserLogoutPageUrl);

            } 
            catch (ApiEmptyResult)
            {
                // Unlike the WebView paths, the device id and registration id are kept here.
                globalInfo.DeleteLoginToken();
                globalInfo.DeleteAppToken();
                StartActivity(typeof(OffersActivity));
            }
        }
    }
}
