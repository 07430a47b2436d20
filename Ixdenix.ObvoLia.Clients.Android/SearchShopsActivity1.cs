/*
 * Runs the product search screen's flow for shops. A missing user token sends the user to
 * LoginActivity. The search button hides the keyboard, opens a progress dialog and loads the shops
 * search URL in the WebView, and the WebView client's load and error events close that dialog.
 * GetSearchStr fetches the endpoint list through the cache provider and turns any failure or a
 * missing shops template into ApiEmptyResult. The click handler and the initial load catch that
 * exception to show an alert.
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
    [Activity(Label = "ObvoLia", MainLauncher = false, Icon = "@drawable/icon")]
	public class SearchShopsActivity1 : Activity
    {
        ICacheProvider cacheProvider;
        IGlobalInfo globalInfo;

        public SearchShopsActivity1(ICacheProvider cacheProvider, IGlobalInfo globalInfo) {
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
        }

        /// <summary>
        /// Android calls this parameterless constructor, which wires a 5-minute CacheProvider and a
        /// new GlobalInfo.
        /// </summary>
        public SearchShopsActivity1() : this(new CacheProvider(TimeSpan.FromMinutes(5)), new GlobalInfo()){ }

        /// <summary>
        /// There is no base call, so the back button is ignored here.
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
                // Nothing else is set up when the token is missing; the activity is not finished,
                // so it remains behind the login screen.
                StartActivity(typeof(LoginActivity));
                return;
            }

            SetContentView (Resource.Layout.OffersView);
			// Captured by the click handler and the WebView handlers; it stays null until the
			// first search.
			ProgressDialog progressDialog = null;
			EditText searchText = FindViewById<EditText>(Resource.Id.textSearch);
			FindViewById<Button>(Resource.Id.buttonSearch).Click += (sender, e) => {
    			var searchTerms = searchText.Text;
                try
                {
                    var inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);                    
                    inputMethodManager.HideSoftInputFromWindow(searchText.WindowToken, HideSoftInputFlags.None);

                    // The dialog is kept in a captured variable so the WebView load and error
                    // handlers can dismiss it.
                    progressDialog = ProgressDialog.Show(this, "Attendi...", "Cerchiamo i negozi...", true);
                    FindViewById<WebView>(Resource.Id.webView).LoadUrl(GetSearchStr(searchTerms));
                }
                catch (ApiEmptyResult)
                {
                    // The dialog is already showing when GetSearchStr throws, so it is closed
                    // before the alert.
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
            // Attached before the first LoadUrl, so the initial page raises the client's events
            // too.
            FindViewById<WebView>(Resource.Id.webView).SetWebViewClient(webViewClient);

            CookieManager.Instance.SetAcceptCookie(true);

            webViewClient.OnStarted += (object sender, EventArgs e) =>
                {
                };

            webViewClient.OnLoaded += (object sender, EventArgs e) =>
                {
                    if (progressDialog != null)
                    {
                        // Every finished page dismisses the last dialog shown.
                        progressDialog.Dismiss();
                    }
                };

            webViewClient.OnError += (object sender, EventArgs e) =>
                {
                    // Errors on the initial load, before any search, raise no alert because the
                    // dialog is still null.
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
                // Loads the template with an empty {0} as the starting page.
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
        /// Formats AppSearchShopsUrlTemplate with the URL-encoded terms as {0} and empty strings for
        /// {1} to {3}.
        /// </summary>
        string GetSearchStr(string searchTerms)
        {
            var apiEndPoints = cacheProvider.GetFromCache(() =>
            {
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
                    // Every fetch failure, including null data, becomes ApiEmptyResult.
                    throw new ApiEmptyResult();
                }
            }, "ObvoLiaStartupService.GetApis");

            // A list without a shops template counts as a failed fetch.
            if (apiEndPoints.Result.AppSearchShopsUrlTemplate == null)
            {
                throw new ApiEmptyResult();
            }

            // For example, the terms "red shoes" are escaped to "red%20shoes" before being placed
            // in {0}.
            return (string.Format(apiEndPoints.Result.AppSearchShopsUrlTemplate, Uri.EscapeDataString(searchTerms ?? string.Empty), string.Empty, string.Empty, string.Empty));
        }
    }
}
