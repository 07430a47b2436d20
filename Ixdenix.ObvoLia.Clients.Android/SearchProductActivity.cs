/*
 * Shows product offer search results in a WebView. On create it sends users without a stored user
 * token to LoginActivity. Otherwise it sets up the search button, attaches a
 * WebViewClientEventBased whose load and error events close the progress dialog, and loads the
 * search URL with empty terms. Each URL comes from GetSearchStr, which fetches the server's
 * endpoint list through the cache provider and formats the offers template. ApiEmptyResult marks a
 * failed or incomplete endpoint fetch and is caught to show an alert.
 */
using System;
using Android.App;
using Android.OS;
using Ixdenix.ObvoLia.Clients.Android;
using Android.Widget;
using Android.Content;
using Android.Runtime;
using Android.Webkit;
using Android.Views.InputMethods;
using Ixdenix.Api.ServiceLayer.Sdk;
using Ixdenix.Api.ServiceLayer.Contract;

namespace Ixdenix.ObvoLia.Clients.Android
{
    /// <summary>
    /// Thrown when the endpoint list cannot be fetched or lacks the needed template; callers catch
    /// it to show an alert.
    /// </summary>
    public class ApiEmptyResult : Exception { }

    [Activity(Label = "ObvoLia", MainLauncher = false, Icon = "@drawable/icon")]
	public class SearchProductActivity1 : Activity
    {
        ICacheProvider cacheProvider;
        IGlobalInfo globalInfo;

        public SearchProductActivity1(ICacheProvider cacheProvider, IGlobalInfo globalInfo) {
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
        }

        /// <summary>
        /// The parameterless constructor, which Android uses to create the activity, wires a
        /// 5-minute CacheProvider and a new GlobalInfo.
        /// </summary>
        public SearchProductActivity1() : this(new CacheProvider(TimeSpan.FromMinutes(5)), new GlobalInfo()){ }

        /// <summary>
        /// Without a base call, the back button does nothing on this screen.
        /// </summary>
        public override void OnBackPressed()
        {
            //empty
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnCreate(Bundle bundle){
			base.OnCreate(bundle);

            if (globalInfo.GetUserToken() == null)
            {
                // Returns before any layout is set; this activity is not finished, so it stays in
                // the back stack behind the login screen.
                StartActivity(typeof(LoginActivity));
                return;
            }

            SetContentView (Resource.Layout.OffersView);
			// Stays null until the first search, so the WebView handlers do nothing for the
			// initial page load.
			ProgressDialog progressDialog = null;
			EditText searchText = FindViewById<EditText>(Resource.Id.textSearch);
			FindViewById<Button>(Resource.Id.buttonSearch).Click += (sender, e) => {
    			var searchTerms = searchText.Text;
                try
                {
                    var inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);                    
                    // Hides the keyboard before the results page loads.
                    inputMethodManager.HideSoftInputFromWindow(searchText.WindowToken, HideSoftInputFlags.None);

                    // The dialog is kept in a captured variable so the WebView load and error
                    // handlers can dismiss it later.
                    progressDialog = ProgressDialog.Show(this, "Attendi...", "Cerchiamo i prodoti...", true);
                    FindViewById<WebView>(Resource.Id.webView).LoadUrl(GetSearchStr(searchTerms));
                }
                catch (ApiEmptyResult)
                {
                    // The dialog is shown before GetSearchStr runs, so an endpoint failure must
                    // close it here.
                    if (progressDialog != null)
                    {
                        progressDialog.Dismiss();
                    }
                    var alert = new AlertDialog.Builder(this);
                    alert.SetMessage("Non va internet. Riprovare piu' tardi");
                    alert.SetPositiveButton("Ok", (d, x) => { /* no func */ });
                    alert.Show();
                }
    		};

			var webViewClient = new WebViewClientEventBased();
            // The client is attached before the first LoadUrl, so its events cover the initial
            // page too.
            FindViewById<WebView>(Resource.Id.webView).SetWebViewClient(webViewClient);

            CookieManager.Instance.SetAcceptCookie(true);

            webViewClient.OnStarted += (object sender, EventArgs e) =>
                {
                };

            webViewClient.OnLoaded += (object sender, EventArgs e) =>
                {
                    if (progressDialog != null)
                    {
                        progressDialog.Dismiss();
                    }
                };

            webViewClient.OnError += (object sender, EventArgs e) =>
                {
                    // The error alert appears only after a search has opened a dialog; a failed
                    // initial load shows nothing.
                    if (progressDialog != null)
                    {
                        progressDialog.Dismiss();
                        var alert = new AlertDialog.Builder(this);
                        alert.SetMessage("Non e' stato possibile esequire la ricerca. Riprova");
                        alert.SetPositiveButton("Ok", (d, x) => { /* no func */ });
                        alert.Show();
                    }
                };

            try
            {
                // Null terms become an empty {0}, so the first page is the template with no search
                // text.
                FindViewById<WebView>(Resource.Id.webView).LoadUrl(GetSearchStr(null));
            }
            catch (ApiEmptyResult)
            {
                var alert = new AlertDialog.Builder(this);
                alert.SetMessage("Non va internet. Riprovare piu' tardi");
                alert.SetPositiveButton("Ok", (d, x) => { /* no func */ });
                alert.Show();
            }
        }

        /// <summary>
        /// Builds the search URL from the server's endpoint list. The list is cached under the key
        /// "ObvoLiaStartupService.GetApis".
        /// </summary>
        string GetSearchStr(string searchTerms)
        {
            var apiEndPoints = cacheProvider.GetFromCache(() =>
            {
                // Any exception in the fetch, including the missing-data one below, is rethrown as
                // ApiEmptyResult.
                try
                {
                    var api = new ObvoLiaStartupService(globalInfo.ConfigurationApiUrl);
                    var response = api.GetApis();

                    if (response == null || response.Result == null)
                        throw new Exception("Configuration data are missing");

                    return response;
                }
                catch (Exception)
                {
                    throw new ApiEmptyResult();
                }
            }, "ObvoLiaStartupService.GetApis");

            // A list without the offers template is treated like a failed fetch.
            if (apiEndPoints.Result.AppSearchOffersUrlTemplate == null)
            {
                throw new ApiEmptyResult();
            }

            // The template gets the URL-encoded terms as {0} and empty strings as {1} to {3}. For
            // example, "s?q={0}&p={1}" with "tv" gives "s?q=tv&p=".
            return (string.Format(apiEndPoints.Result.AppSearchOffersUrlTemplate, Uri.EscapeDataString(searchTerms ?? string.Empty), string.Empty, string.Empty, string.Empty));
        }
    }
}
