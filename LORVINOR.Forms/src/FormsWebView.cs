using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// What a navigation is about to load; a handler sets Cancel to stop it.
    /// </summary>
    public class DecisionHandlerDelegate
    {
        public string Uri { get; set; }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// The app's web view. It keeps the page it shows (Source, read as ContentType says) and runs
    /// the navigation steps the pages listen to: started (cancellable), before loading internet
    /// content (the headers to send are set then), completed and content loaded. A link followed
    /// inside the page comes in through HandleNavigationStartRequest.
    /// </summary>
    public class FormsWebView : View, IDisposable
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(string), typeof(FormsWebView), null,
            propertyChanged: (b, o, n) => ((FormsWebView)b).OnSourceChanged());
        public static readonly BindableProperty ContentTypeProperty = BindableProperty.Create(nameof(ContentType), typeof(WebViewContentType), typeof(FormsWebView), WebViewContentType.Internet);

        public event EventHandler<DecisionHandlerDelegate> OnNavigationStarted;
        public event EventHandler<string> OnNavigationCompleted;
        public event EventHandler<WebViewErrorEventArgs> OnNavigationError;
        public event EventHandler<string> OnContentLoaded;
        public event EventHandler<DecisionHandlerDelegate> BeforeLoadInternetContent;
        public event EventHandler<string> OnScriptReceived;

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public WebViewContentType ContentType
        {
            get => (WebViewContentType)GetValue(ContentTypeProperty);
            set => SetValue(ContentTypeProperty, value);
        }

        /// <summary>
        /// Headers sent with the next internet load.
        /// </summary>
        public Dictionary<string, string> LocalRegisteredHeaders { get; } = new Dictionary<string, string>();

        /// <summary>
        /// The address of the page shown, null for string content.
        /// </summary>
        public string CurrentUrl { get; private set; }

        public bool IsDisposed { get; private set; }

        public virtual bool ShouldSuppressUrlLoading(string url)
        {
            return false;
        }

        public DecisionHandlerDelegate HandleNavigationStartRequest(string uri)
        {
            var decision = new DecisionHandlerDelegate { Uri = uri };
            if (IsDisposed || ShouldSuppressUrlLoading(uri))
            {
                decision.Cancel = true;
                return decision;
            }
            OnNavigationStarted?.Invoke(this, decision);
            if (decision.Cancel)
                return decision;
            if (!Uri.TryCreate(uri, UriKind.Absolute, out _))
            {
                OnNavigationError?.Invoke(this, new WebViewErrorEventArgs { ErrorCode = 400, uri = uri });
                return decision;
            }
            BeforeLoadInternetContent?.Invoke(this, decision);
            CurrentUrl = uri;
            OnNavigationCompleted?.Invoke(this, uri);
            OnContentLoaded?.Invoke(this, uri);
            return decision;
        }

        /// <summary>
        /// A message the page's script sent to the app; it is dropped once the view is disposed.
        /// </summary>
        public void HandleScriptReceived(string data)
        {
            if (!IsDisposed)
                OnScriptReceived?.Invoke(this, data);
        }

        public void Dispose()
        {
            IsDisposed = true;
        }

        /// <summary>
        /// The page loads once the view is built and shown (as the platform's web view loads it), not while the
        /// source is being set.
        /// </summary>
        void OnSourceChanged() => Device.BeginInvokeOnMainThread(() =>
        {
            if (IsDisposed || string.IsNullOrEmpty(Source))
                return;
            if (ContentType == WebViewContentType.Internet)
            {
                HandleNavigationStartRequest(Source);
                return;
            }
            CurrentUrl = null;
            OnNavigationCompleted?.Invoke(this, string.Empty);
            OnContentLoaded?.Invoke(this, string.Empty);
        });
    }
}
