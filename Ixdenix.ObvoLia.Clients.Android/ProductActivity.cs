/*
 * Shows one product's web page inside a WebView. OnCreateInitialized reads the product
 * organization id from the intent, gives the cache provider the connectivity manager, and wires
 * the web view client's start, load and error events to the loader text. It then calls SetUrl,
 * which reads the URL template from the startup provider on a pool thread and loads the page on
 * the UI thread. A failed template lookup and a page load error both end in a blank page and a
 * retry prompt that calls SetUrl again with the same id.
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

    /// <summary>
    /// MainLauncher is false, so the activity is opened only through an intent, which must carry
    /// the product id.
    /// </summary>
    [Activity(Label = "Obvolia", MainLauncher = false, Icon = "@drawable/icon")]

    public class ProductActivity : BaseLayoutActivity
    {
        private ICacheProvider cacheProvider;
        private IGlobalInfo globalInfo;
        private ObvoLiaStartupServiceProvider startup;
        private ILogger logger;

        public ProductActivity(ICacheProvider cacheProvider, IGlobalInfo globalInfo, ObvoLiaStartupServiceProvider startup, ILogger logger)
        {
            this.logger = logger;
            this.startup = startup;
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
        }

        /// <summary>
        /// Android creates activities through this parameterless constructor, so these defaults are
        /// the dependencies used at run time, with a five-minute cache.
        /// </summary>
        public ProductActivity()
            : this(new CacheProvider(TimeSpan.FromMinutes(5)), new GlobalInfo(), new ObvoLiaStartupServiceProvider(), new Logger())
        {
        }

        /// <summary>
        /// OnCreateInitialized finds webView and loader by id, so this layout is expected to
        /// contain both.
        /// </summary>
        protected override void OnCreateEmptyContent(Bundle savedInstanceState)
        {
            this.SetContentView(Resource.Layout.ProductContent);
        }

        /// <summary>
        /// Expects a "productOrganizationId" intent extra holding a Guid string; Guid.Parse throws
        /// if it is missing or malformed.
        /// </summary>
        protected override void OnCreateInitialized(Bundle savedInstanceState)
        {
            var productOrganizationId = Guid.Parse(this.Intent.GetStringExtra("productOrganizationId"));
            var connectivityManager = (ConnectivityManager)this.GetSystemService("connectivity");
            this.cacheProvider.SetManager(connectivityManager);

            var webView = this.FindViewById<WebView>(Resource.Id.webView);
            var loader = this.FindViewById<TextView>(Resource.Id.loader);
            var webViewClient = new WebViewClientEventBased { AllowRedirect = true };
            webView.SetWebViewClient(webViewClient);
            // The cookie setting goes through the process-wide CookieManager singleton, so it
            // affects every WebView in the app, not just this one.
            global::Android.Webkit.CookieManager.Instance.SetAcceptCookie(true);
            webView.Settings.JavaScriptEnabled = true;
            // The loader text stays visible from page start until the client reports the page
            // loaded or failed.
            webViewClient.OnStarted += (sender, e) => loader.Visibility = ViewStates.Visible;
            webViewClient.OnLoaded += (sender, e) => loader.Visibility = ViewStates.Gone;
            // A page load error hides the loader, blanks the view and offers a retry of the same
            // product URL.
            webViewClient.OnError += (sender, e) =>
                {
                    loader.Visibility = ViewStates.Gone;
                    // The null base URL and empty body replace any partly loaded content before
                    // the prompt appears.
                    webView.LoadDataWithBaseURL(null, "<html><body></body></html>", "text/html", "utf-8", null);
                    var builder = new global::Android.App.AlertDialog.Builder(this);
                    builder.SetMessage("Nessuna connessione.");
                    builder.SetPositiveButton(
                        "Riprovare",
                        delegate
                            {
                                this.SetUrl(webView, productOrganizationId);
                            });
                    builder.Show();
                };
            this.SetUrl(webView, productOrganizationId);
        }

        /// <summary>
        /// Builds the page URL from NewProductUrlTemplate with the product organization id as
        /// argument {0}; unlike the shop page no placeholder is shown first.
        /// </summary>
        private void SetUrl(WebView webView, Guid? productOrganizationId)
        {
            // The loader is looked up here on the calling thread and captured, so the error
            // callback can hide it without another lookup.
            var loader = this.FindViewById<TextView>(Resource.Id.loader);
            // The API list may come from the network, so it is read off the UI thread; the page
            // and the retry prompt are then shown on the UI thread.
            ThreadPool.QueueUserWorkItem(o =>
                {
                    try
                    {
                        // Result blocks the pool thread until the API list is ready; a failed task
                        // throws here and is caught below. A null id formats as an empty string,
                        // so {0} becomes blank; a set id gives the hyphenated 36-character Guid
                        // form.
                        string url = string.Format(this.startup.GetApis().Result.NewProductUrlTemplate, productOrganizationId);
                        // LoadUrl touches the view, so it is marshalled back to the UI thread.
                        this.RunOnUiThread(() => webView.LoadUrl(url));
                    }
                    catch (Exception ex)
                    {
                        this.logger.Error(ex.ToString());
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
                                            // Retrying repeats the whole lookup, including reading
                                            // the API list again, not just the page load.
                                            this.SetUrl(webView, productOrganizationId);
                                        });
                                builder.Show();
                            });
                    }
                });
        }
    }
}
