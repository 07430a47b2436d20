using System;
using Android.Webkit;
using Android.Graphics;

namespace Ixdenix.ObvoLia.Clients.Android
{
    /// <summary>
    /// A WebViewClient that raises events for page start, page finish and load errors. Handlers run
    /// on the WebView callback thread.
    /// </summary>
    public class WebViewClientEventBased : WebViewClient
	{
        public event EventHandler OnLoaded;
        public event EventHandler OnError;
        public event EventHandler OnStarted;

        public bool AllowRedirect { get; set; }

        public override void OnPageFinished (WebView view, string url)
		{
			if (OnLoaded != null) {
                // Sends the loaded URL through OnLoadedEventArgs, although the event is declared
                // as a plain EventHandler.
                OnLoaded(this, new OnLoadedEventArgs() { Url = url });
			}
			base.OnPageFinished (view, url);
		}

		public override void OnPageStarted (WebView view, string url, Bitmap favicon)
		{
			if (OnStarted != null) {
				OnStarted (this, new EventArgs ());
			}
			base.OnPageStarted (view, url, favicon);
		}

		public override void OnReceivedError (WebView view, ClientError errorCode, string description, string failingUrl)
		{
			if (OnError != null) {
				OnError (this, new EventArgs ());
			}
			base.OnReceivedError (view, errorCode, description, failingUrl);
		}

		/// <summary>
		/// Returning true tells the WebView the host has handled the URL, so navigation stops. When
		/// AllowRedirect is set, the URL is loaded explicitly, once.
		/// </summary>
		public override bool ShouldOverrideUrlLoading (WebView view, string url)
		{
			if (this.AllowRedirect) {
                view.LoadUrl(url);
                return true;
            }

			return true;
		}
	}
}
