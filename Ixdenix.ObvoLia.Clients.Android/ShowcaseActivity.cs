/*
 * Shows an organization's shop page in a WebView, for the organization named by the
 * "organizationId" intent extra. SetUrl gets the page address by formatting the shop URL template
 * from the startup service's API list with that id, off the UI thread, and then loads it. Events
 * from the web view client show and hide the loader text; a page error or a failure to get the
 * address blanks the view and opens a "Nessuna connessione." dialog whose button calls SetUrl
 * again.
 */
namespace Ixdenix.ObvoLia.Clients.Android
{
    using System;
    using System.Threading;

    using global::Android.App;
    using global::Android.OS;
    using global::Android.Views;
    using global::Android.Content;
    using global::Android.Net;
    using global::Android.Widget;
    using global::Android.Webkit;

    [Activity(Label = "Obvolia", MainLauncher = false, Icon = "@drawable/icon")]

    public class ShowcaseActivity : BaseLayoutActivity
    {
        private ICacheProvider cacheProvider;
        private IGlobalInfo globalInfo;
        private ObvoLiaStartupServiceProvider startup;
        private ILogger logger;

        public ShowcaseActivity(ICacheProvider cacheProvider, IGlobalInfo globalInfo, ObvoLiaStartupServiceProvider startup, ILogger logger)
        {
            this.logger = logger;
            this.startup = startup;
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
        }

        /// <summary>
        /// Builds default dependencies; the cache keeps entries for five minutes.
        /// </summary>
        public ShowcaseActivity()
            : this(new CacheProvider(TimeSpan.FromMinutes(5)), new GlobalInfo(), new ObvoLiaStartupServiceProvider(), new Logger())
        {
        }

        protected override void OnCreateEmptyContent(Bundle savedInstanceState)
        {
            this.SetContentView(Resource.Layout.ShopContent);
        }

        protected override void OnCreateInitialized(Bundle savedInstanceState)
        {
            // Guid.Parse throws if the extra is missing or not a GUID.
            var organizationId = Guid.Parse(this.Intent.GetStringExtra("organizationId"));
            var connectivityManager = (ConnectivityManager)this.GetSystemService("connectivity");
            this.cacheProvider.SetManager(connectivityManager);

            var webView = this.FindViewById<WebView>(Resource.Id.webView);
            var loader = this.FindViewById<TextView>(Resource.Id.loader);
            var webViewClient = new WebViewClientEventBased { AllowRedirect = true };
            webView.SetWebViewClient(webViewClient);
            global::Android.Webkit.CookieManager.Instance.SetAcceptCookie(true);
            webView.Settings.JavaScriptEnabled = true;
            // The loader text follows page loading: shown when a page starts, hidden when it
            // finishes or fails.
            webViewClient.OnStarted += (sender, e) => loader.Visibility = ViewStates.Visible;
            webViewClient.OnLoaded += (sender, e) => loader.Visibility = ViewStates.Gone;
            // A load error replaces the page with a blank document before asking to retry, so the
            // failed page is not left showing; every error opens a new dialog.
            webViewClient.OnError += (sender, e) =>
                {
                    loader.Visibility = ViewStates.Gone;
                    webView.LoadDataWithBaseURL(null, "<html><body></body></html>", "text/html", "utf-8", null);
                    var builder = new global::Android.App.AlertDialog.Builder(this);
                    builder.SetMessage("Nessuna connessione.");
                    builder.SetPositiveButton(
                        "Riprovare",
                        delegate
                            {
                                this.SetUrl(webView, organizationId);
                            });
                    builder.Show();
                };
            this.SetUrl(webView, organizationId);
        }

        /// <summary>
        /// Shows a placeholder document at once, then loads the shop page; called on creation and
        /// by both retry buttons.
        /// </summary>
        public void SetUrl(WebView webView, Guid? organizationId)
        {
            var loader = this.FindViewById<TextView>(Resource.Id.loader);
            webView.LoadDataWithBaseURL(null, "<html><body>Caricamento in corso</body></html>", "text/html", "utf-8", null);
            // The API list may come from the network, so it is read off the UI thread; the page
            // and the retry prompt are then shown on the UI thread.
            ThreadPool.QueueUserWorkItem(o =>
                {
                    try
                    {
                        // Result blocks this worker thread until the API list is available, and a
                        // failure in that task surfaces as an exception caught below; the
                        // organization id fills the template's first format placeholder.
                        string url = string.Format(this.startup.GetApis().Result.ShopUrlTemplate, organizationId);
                        this.RunOnUiThread(() => webView.LoadUrl(url));
                    }
                    catch (Exception ex)
                    {
                        this.logger.Error(ex.ToString());
                        // Same recovery as the OnError handler: hide the loader, blank the page,
                        // offer a retry.
                        this.RunOnUiThread(() =>
                            {
                                loader.Visibility = ViewStates.Gone;
                                webView.LoadDataWithBaseURL(null, "<html><body></body></html>", "text/html", "utf-8", null);
                                var builder = new global::Android.App.AlertDialog.Builder(this);
                                builder.SetMessage("Nessuna connessione.");
                                builder.SetPositiveButton(
                                    "Riprovare",
                                    delegate
                                        {
                                            this.SetUrl(webView, organizationId);
                                        });
                                builder.Show();
                            });
                    }
                });
        }
    }
}
