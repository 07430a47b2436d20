/*
 * Hosts a web login page in a WebView and turns the page's redirect into a stored user token.
 * OnCreateInitialized attaches a WebViewClientEventBased to the Login layout's WebView and loader
 * label, then SetUrl loads the authentication page named in the startup provider's API list. Each
 * finished page load is checked for a token query parameter: a new token is saved and opens
 * OffersActivity, and any other load starts a background prefetch of product photos. Page load
 * errors and failures to get the API list both show an alert whose button calls SetUrl again.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Webkit;

using System;

using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;

namespace Ixdenix.ObvoLia.Clients.Android
{
    [Activity(Label = "Obvolia", MainLauncher = false, Icon = "@drawable/icon")]
    public class LoginActivity : BaseLayoutActivity
    {
        IGlobalInfo globalInfo;
        ObvoLiaStartupServiceProvider startup;
        IProductOrganizationRepository productOrganizationRepository;
        ILogger logger;
        readonly IImageLoader imageLoader;

        public LoginActivity(
            IGlobalInfo globalInfo,
            ObvoLiaStartupServiceProvider startup,
            IProductOrganizationRepository productOrganizationRepository,
            ILogger logger,
            ImageLoader imageLoader
            )
        {
            this.logger = logger;
            this.productOrganizationRepository = productOrganizationRepository;
            this.startup = startup;
            this.globalInfo = globalInfo;
            this.imageLoader = imageLoader;
        }

        /// <summary>
        /// Parameterless constructor, the one Android uses when it creates the activity; it chains
        /// to the main constructor with new default service instances.
        /// </summary>
        public LoginActivity() : this(new GlobalInfo(), new ObvoLiaStartupServiceProvider(), new ProductOrganizationRepository(), new Logger(), new ImageLoader())
        {
        }

        /// <summary>
        /// Starts the home screen as a new task and does not call the base handler, so Back leaves
        /// this activity in place instead of finishing it and returning to the previous screen.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }

        protected override bool CheckAuthentication(Bundle savedInstanceState)
        {
            return true;
        }

        protected override void OnCreateEmptyContent(Bundle savedInstanceState)
        {
            SetContentView(Resource.Layout.Login);
        }

        /// <summary>
        /// Depends on the Login layout already being the content view, because the WebView with id
        /// wb and the loader label are looked up in it. Cookies and JavaScript are enabled before
        /// SetUrl starts the first load.
        /// </summary>
        protected override void OnCreateInitialized(Bundle savedInstanceState)
        {
            var mWebView = FindViewById<WebView>(Resource.Id.wb);
            var loader = FindViewById<TextView>(Resource.Id.loader);

            var loginWebViewClient = new WebViewClientEventBased() { AllowRedirect = true };
            mWebView.SetWebViewClient(loginWebViewClient);
            CookieManager.Instance.SetAcceptCookie(true);
            mWebView.Settings.JavaScriptEnabled = true;

            loginWebViewClient.OnStarted += (sender, e) =>
            {
                loader.Visibility = ViewStates.Visible;
            };

            // Example: the stored token is null and the loaded URL's query holds the parameter
            // named by AuthTokenName with value abc. Then abc is saved and OffersActivity opens. A
            // URL without that parameter, or with the same token as last time, takes the prefetch
            // branch instead.
            loginWebViewClient.OnLoaded += (sender, e) =>
            {
                var loadedArgs = (e as OnLoadedEventArgs);
                var info = new GlobalInfo();
                var apis = startup.GetApis().Result;
                var requestUtilities = new RequestUtilities();
                var token = requestUtilities.GetQueryParameterValue(loadedArgs.Url, apis.AuthTokenName);
                var lastToken = info.GetUserToken();

                if (null != token && lastToken != token)
                {
                    info.SetUserToken(token);

                    base.StartActivity(typeof(OffersActivity));
                }
                else
                {
                    // The prefetch runs on a thread-pool thread. A single try wraps the whole
                    // loop, so an exception for any product ends the rest of the loop and is only
                    // logged. An empty Photos list at index 0 is one such case.
                    System.Threading.ThreadPool.QueueUserWorkItem((o) =>
                    {
                        try
                        {
                            var position = base.GetPosition();
                            foreach (var offer in productOrganizationRepository.GetProducts(null, 1, 20, position.Lat, position.Lng))
                            {
                                var product = productOrganizationRepository.GetProduct(offer.ProductOrganizationId);
                                imageLoader.Load(
                               product.Item.Photos[0].FileId,
                               product.Item.Photos[0].FileXOffset,
                               product.Item.Photos[0].FileYOffset);
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex.ToString());
                        }
                    });

                }

                // The loader is hidden after either branch, even while the prefetch may still be
                // running.
                loader.Visibility = ViewStates.Gone;
            };

            // Loading an empty HTML document clears the WebView's error page before the retry
            // alert appears.
            loginWebViewClient.OnError += (sender, e) =>
            {
                loader.Visibility = ViewStates.Gone;
                mWebView.LoadDataWithBaseURL(null, "<html><body></body></html>", "text/html", "utf-8", null);

                var alertDiag = new global::Android.App.AlertDialog.Builder(this);
                alertDiag.SetMessage("Nessuna connessione.");
                alertDiag.SetPositiveButton("Riprovare", (d, x) =>
                {
                    SetUrl();
                });
                alertDiag.Show();
            };

            SetUrl();
        }

        /// <summary>
        /// Called once at start and again from both retry buttons. Waiting on GetApis through
        /// Result makes a failed task surface here as an exception, which shows the same retry
        /// alert. Each retry that fails therefore opens one more alert.
        /// </summary>
        void SetUrl()
        {
            var mWebView = FindViewById<WebView>(Resource.Id.wb);
            var loader = FindViewById<TextView>(Resource.Id.loader);

            try
            {
                var apis = startup.GetApis().Result;

                mWebView.LoadUrl(apis.UserAuthPageUrl);
            }
            catch (Exception)
            {
                var alertDiag = new global::Android.App.AlertDialog.Builder(this);
                alertDiag.SetMessage("Nessuna connessione");
                alertDiag.SetPositiveButton("Riprovare", (d, x) =>
                {
                    SetUrl();
                });
                alertDiag.Show();
            }
        }
    }
}
