// Stands in for the Android platform (Mono.Android): Android.Webkit, pages fetched over HTTP.
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Webkit
{
    /// <summary>
    /// Loads pages over HTTP (following redirects) off the UI thread and reports them to its
    /// WebViewClient on the UI thread. <see cref="Html"/> (host hook) is the page loaded last;
    /// <see cref="Open"/> (host hook) follows a link or submits a GET form from it.
    /// </summary>
    public class WebView : View
    {
        static readonly HttpClient withCookies = new HttpClient(new HttpClientHandler { CookieContainer = CookieManager.Instance.Cookies });
        static readonly HttpClient withoutCookies = new HttpClient(new HttpClientHandler { UseCookies = false });
        WebViewClient client = new WebViewClient();
        int load;

        public WebView(Context context) : base(context)
        {
            this.Settings = new WebSettings();
        }

        public WebSettings Settings { get; private set; }
        public string Url { get; private set; }
        public string Html { get; private set; }

        public void SetWebViewClient(WebViewClient client)
        {
            this.client = client;
        }

        /// <summary>Starts loading the page; a later load supersedes this one.</summary>
        public void LoadUrl(string url)
        {
            int current = Interlocked.Increment(ref this.load);
            DeviceHost.Post(() =>
            {
                if (current == this.load) this.client.OnPageStarted(this, url, null);
            });
            DeviceHost.RunInBackground(() =>
            {
                string finalUrl = url;
                string html = null;
                Exception error = null;
                try
                {
                    if (DeviceHost.Offline) throw new HttpRequestException("net::ERR_INTERNET_DISCONNECTED");
                    var http = CookieManager.Instance.AcceptCookie ? withCookies : withoutCookies;
                    using (var response = http.GetAsync(url).GetAwaiter().GetResult())
                    {
                        var uri = response.RequestMessage.RequestUri;
                        if (!uri.Equals(new Uri(url))) finalUrl = uri.AbsoluteUri;
                        html = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
                DeviceHost.Post(() => this.Loaded(current, url, finalUrl, html, error));
            });
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            int current = Interlocked.Increment(ref this.load);
            string url = baseUrl ?? "about:blank";
            DeviceHost.Post(() =>
            {
                if (current != this.load) return;
                this.client.OnPageStarted(this, url, null);
                this.Url = url;
                this.Html = data;
                this.client.OnPageFinished(this, url);
            });
        }

        /// <summary>Host hook: the user follows a link (or submits a GET form) to this URL, relative to the page.</summary>
        public void Open(string url)
        {
            Uri absolute;
            if (this.Url != null && this.Url.StartsWith("http") && Uri.TryCreate(new Uri(this.Url), url, out absolute)) url = absolute.AbsoluteUri;
            int current = this.load;
            if (!this.client.ShouldOverrideUrlLoading(this, url) && current == this.load) this.LoadUrl(url);
        }

        void Loaded(int current, string url, string finalUrl, string html, Exception error)
        {
            if (current != this.load) return;
            if (error != null)
            {
                this.client.OnReceivedError(this, error is HttpRequestException ? ClientError.Connect : ClientError.BadUrl, error.Message, url);
                return;
            }
            // A redirect is a navigation the client may take over, as on Android.
            if (finalUrl != url && (this.client.ShouldOverrideUrlLoading(this, finalUrl) || current != this.load)) return;
            this.Url = finalUrl;
            this.Html = html;
            this.client.OnPageFinished(this, finalUrl);
        }
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
        }

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }
    }

    public enum ClientError
    {
        BadUrl = -12,
        Connect = -6
    }

    /// <summary>The cookies all web views share.</summary>
    public class CookieManager : Java.Lang.Object
    {
        CookieManager()
        {
            this.AcceptCookie = true;
        }

        public static CookieManager Instance { get; } = new CookieManager();

        internal CookieContainer Cookies { get; } = new CookieContainer();
        internal bool AcceptCookie { get; private set; }

        public void SetAcceptCookie(bool accept)
        {
            this.AcceptCookie = accept;
        }
    }
}
