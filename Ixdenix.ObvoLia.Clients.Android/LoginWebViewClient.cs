using System;
using Android.Webkit;
using Ixdenix.Api.ServiceLayer.Contract;

namespace Ixdenix.ObvoLia.Clients.Android
{
    /// <summary>
    /// Watches the login page in a WebView and raises OnAuthenticated once a finished page's URL
    /// carries the auth token query parameter.
    /// </summary>
    public class LoginWebViewClient : WebViewClient
    {
        public event EventHandler OnAuthenticated;

        /// <summary>
        /// Blocks on the API list with .Result, so this runs synchronously on whatever thread
        /// WebView uses for page callbacks.
        /// </summary>
        private void PageReady(string url)
        {
            var apiServiceProvider = new ObvoLiaStartupServiceProvider();
            Apis apis = apiServiceProvider.GetApis().Result;
            RequestUtilities requestUtilities = new RequestUtilities();
            // Only the presence of the token parameter matters here; its value is not read or
            // passed on with the event.
            if (requestUtilities.GetQueryParameterValue(url, apis.AuthTokenName) != null)
                if (OnAuthenticated != null) OnAuthenticated(this, new EventArgs());
        }

        /// <summary>
        /// Fires on every finished page, so OnAuthenticated can be raised more than once if several
        /// pages carry the token.
        /// </summary>
        public override void OnPageFinished(WebView view, string url)
        {
            PageReady(url);
        }

        /// <summary>
        /// Keeps every navigation inside this WebView instead of handing it to an external browser,
        /// so OnPageFinished sees each page; returning true tells the WebView the URL is already
        /// being loaded, so it is loaded once.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            view.LoadUrl(url);
            return true;
        }
    }

    public class OnLoadedEventArgs : EventArgs
    {
        public string Url { get; set; }
    }
}
