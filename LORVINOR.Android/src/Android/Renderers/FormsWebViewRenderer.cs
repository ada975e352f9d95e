/*
 * Connects a Forms web view element to an Android WebView: OnElementChanged builds the native
 * control once and loads the element's Source, and later Source changes reload it through
 * LoadSource. The nested client asks the element, through a weak reference to the renderer,
 * whether each navigation should be stopped.
 */
using System;
using System.ComponentModel;
using Android.Webkit;
using LORVINOR.Android;
using LORVINOR.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(FormsWebView), typeof(FormsWebViewRenderer))]
namespace LORVINOR.Android
{
    /// <summary>
    /// Native WebView for FormsWebView: scripts are on, the page talks to the element through
    /// FormsWebViewBridge (as window.bridge.invokeAction), and the element may cancel any URL load.
    /// </summary>
    public class FormsWebViewRenderer : ViewRenderer<FormsWebView, WebView>
    {
        /// <summary>
        /// Script-visible name of the bridge object; renaming it changes the global that page
        /// scripts must call.
        /// </summary>
        public const string BridgeName = "bridge";

        public FormsWebViewRenderer(global::Android.Content.Context context) : base(context)
        {
        }

        /// <summary>
        /// Called before Forms.Init so the renderer's export is kept by the linker.
        /// </summary>
        public static void Initialize()
        {
            var _ = typeof(FormsWebViewRenderer);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<FormsWebView> e)
        {
            base.OnElementChanged(e);

            // A null new element means the renderer is being detached, so nothing is built or
            // loaded.
            if (e.NewElement == null)
            {
                return;
            }

            // The WebView is made only on first attach; a reused renderer keeps it and just loads
            // the new source.
            if (Control == null)
            {
                var webView = new WebView(Context);
                webView.Settings.JavaScriptEnabled = true;
                webView.AddJavascriptInterface(new FormsWebViewBridge(this), BridgeName);
                webView.SetWebChromeClient(new FormsWebViewChromeClient(this));
                webView.SetWebViewClient(new FormsWebViewClient(this));
                SetNativeControl(webView);
            }

            LoadSource();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == nameof(FormsWebView.Source))
            {
                LoadSource();
            }
        }

        /// <summary>
        /// An absolute URL is loaded; any other source is HTML shown as the page.
        /// </summary>
        private void LoadSource()
        {
            var source = Element?.Source;
            // With no control or an empty source nothing loads, so the current page stays.
            if (Control == null || string.IsNullOrEmpty(source))
            {
                return;
            }

            if (Uri.TryCreate(source, UriKind.Absolute, out _))
            {
                Control.LoadUrl(source);
            }
            else
            {
                Control.LoadDataWithBaseURL(null, source, "text/html", "UTF-8", null);
            }
        }

        private class FormsWebViewClient : WebViewClient
        {
            /// <summary>
            /// Weak so the WebView holding this client does not keep the renderer alive.
            /// </summary>
            private readonly WeakReference<FormsWebViewRenderer> Reference;

            public FormsWebViewClient(FormsWebViewRenderer renderer)
            {
                Reference = new WeakReference<FormsWebViewRenderer>(renderer);
            }

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // True cancels the load; a collected renderer or missing element gives false, so
                // the WebView loads the URL.
                return Reference.TryGetTarget(out var renderer) && renderer.Element != null && renderer.Element.ShouldSuppressUrlLoading(url);
            }
        }
    }
}
