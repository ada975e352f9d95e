// Stands in for the phone's web view under the app's FormsWebView (LORVINOR.Android/src/Android/Renderers/FormsWebViewRenderer.cs):
// the page it shows (the app's own HTML, or one loaded from the web), shown on the screen as HostBrowser shows a page
// (its headings and texts, an entry a form field, the submit button). Every address the page goes to (a refresh, a
// link, a redirect) first reaches the app as a navigation it may stop; web addresses are then loaded, others (the
// app's own schemes) go no further, as on the phone.
using System;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using LORVINOR.Forms;

namespace LORVINOR.Host
{
    public class HostWebView : HostBrowser
    {
        readonly FormsWebView web;

        public HostWebView(FormsWebView web)
        {
            this.web = web;
            web.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(FormsWebView.Source))
                    Show();
            };
            Show();
        }

        protected override bool Leaves(string url) =>
            web.HandleNavigationStartRequest(url).Cancel || !url.StartsWith("http", StringComparison.OrdinalIgnoreCase);

        /// <summary>The page goes to an address (a link followed, a refresh).</summary>
        public void Go(string url)
        {
            if (!Leaves(url))
                _ = Load(new HttpRequestMessage(HttpMethod.Get, url));
        }

        void Show()
        {
            if (web.IsDisposed || string.IsNullOrEmpty(web.Source))
                return;
            if (web.ContentType == WebViewContentType.Internet)
            {
                _ = Load(new HttpRequestMessage(HttpMethod.Get, web.Source));
                return;
            }
            ShowPage(web.Source, null);
            var refresh = Regex.Match(web.Source, "<meta[^>]*http-equiv=\"refresh\"[^>]*content=\"[^\"]*url=([^\"]*)\"", RegexOptions.IgnoreCase);
            if (refresh.Success)
                Go(WebUtility.HtmlDecode(refresh.Groups[1].Value).Trim());
        }
    }
}
