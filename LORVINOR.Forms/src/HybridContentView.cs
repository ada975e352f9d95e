using System;
using System.Collections.Generic;
using System.Linq;
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms {
    /// <summary>
    /// Hi brid content view.
    /// </summary>
    public class HybridContentView : FormsWebView {

        /// <summary>
        /// The suppress scrolling property.
        /// </summary>
        public static readonly BindableProperty SuppressScrollingProperty = BindableProperty.Create(nameof(SuppressScrolling), typeof(bool), typeof(HybridContentView), true);

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:LORVINOR.Forms.HybridContentView"/> suppress scrolling.
        /// </summary>
        /// <value><c>true</c> if suppress scrolling; otherwise, <c>false</c>.</value>
        public bool SuppressScrolling {
            get => (bool)GetValue(SuppressScrollingProperty);
            set => SetValue(SuppressScrollingProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the initial web load is completed.
        /// </summary>
        /// <value><c>true</c>if the initial web load is completed; otherwise, <c>false</c>.</value>
        public bool InitialLoadCompleted { get; set; }
        /// <summary>
        /// Gets or sets the on navigation completed.
        /// </summary>
        /// <value>The on fixed page navigation completed.</value>
        public EventHandler<string> OnNavigationCompleted { get; set; }

        /// <summary>
        /// Gets or sets the on navigation error.
        /// </summary>
        /// <value>The on fixed page navigation error.</value>
        public EventHandler<WebViewErrorEventArgs> OnNavigationError { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:LORVINOR.Forms.HybridContentView"/> class.
        /// </summary>
        public HybridContentView() {
            BeforeLoadInternetContent += BeforeLoadInternetContentHandler;
            ((FormsWebView)this).OnNavigationError += NavigationErrorHandler;
            ((FormsWebView)this).OnNavigationCompleted += NavigationCompletedHandler;
        }

        /// <summary>
        /// Navigation completed handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Navigation args.</param>
        private void NavigationCompletedHandler(object sender, string e) {
            // This is set on every completed navigation, not only the first. It is a plain
            // property, so the change is raised by hand.
            InitialLoadCompleted = true;
            OnPropertyChanged(nameof(InitialLoadCompleted));
            OnNavigationCompleted?.Invoke(this, e);
        }

        /// <summary>
        /// Navigation error handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Error args.</param>
        private void NavigationErrorHandler(object sender, WebViewErrorEventArgs e) {
            OnNavigationError?.Invoke(this, e);
        }

        /// <summary>
        /// Force decision handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="args">Decision args for suppressing passed context.</param>
        void BeforeLoadInternetContentHandler(object sender, DecisionHandlerDelegate args) {
            // This runs before each internet load, so the headers always match the URL about to be
            // fetched.
            UpdateHeadersForUrl(args.Uri);
        }

        /// <summary>
        /// Handles decision of whether webview should suppress load.  Increase performance by not allowing certain components to render.
        /// </summary>
        /// <returns><c>true</c>, if URL loading should be cancelled for the current action, <c>false</c> otherwise.</returns>
        /// <param name="url">URL.</param>
        public override bool ShouldSuppressUrlLoading(string url) {

            // Pages on the app's own host always load in the view. This prefix match ignores case.
            if (url != null && url.StartsWith(Dependencies.Get<IHostService>().GetBaseUlrHost(), StringComparison.InvariantCultureIgnoreCase)) {
                return false;
            }

            LinkIntent intent = new LinkIntent(url);

            if (intent.IntentType != LinkIntent.IntentTypes.NONE) {

                // The deep link is queued on the main thread and runs after this method has
                // returned true to cancel the web load.
                Device.BeginInvokeOnMainThread(() => {
                    DeepLinkUtilities.HandleDeepLink(intent);
                });

                return true;
            }
            else {
                // A URL that is not on the app's host and is not a recognised intent loads
                // normally.
                return false;
            }
        }

        /// <summary>
        /// Force refresh.
        /// </summary>
        public void ForceRefresh() {
            // This raises a change for Source without changing its value, so anything that reacts
            // to Source changes runs again.
            OnPropertyChanged(nameof(Source));
        }

        /// <summary>
        /// Updates the headers for url.
        /// </summary>
        /// <param name="url">URL string.</param>
        void UpdateHeadersForUrl(string url) {
            Dictionary<string, string> headerDictionary = new Dictionary<string, string>();

            // Login headers go only to URLs on the app's host. Other URLs end up with an empty
            // header set after the clear below.
            if (IsOnHost(url, Dependencies.Get<IHostService>().GetBaseUlrHost())) {
                GALDALINHttpClient httpClient = new GALDALINHttpClient(false);
                foreach (var header in httpClient.DefaultRequestHeaders) {
                    // Only the first value of each default client header is copied.
                    headerDictionary.AddOrUpdate(header.Key, header.Value.FirstOrDefault());
                }

                // The bearer token is added after the default headers, so it replaces any
                // Authorization entry copied above.
                headerDictionary.AddOrUpdate("Authorization", "Bearer " + AuthenticationManager.RefreshTokenDelegatingHandler?.AccessToken);
            }

            // The list is rebuilt on every load, so headers from a previous URL never carry over
            // to the next one.
            LocalRegisteredHeaders.Clear();
            foreach (var header in headerDictionary) {
                LocalRegisteredHeaders.Add(header.Key, header.Value);
            }
        }

        /// <summary>
        /// Whether the url is on the given host, ending at a host boundary.
        /// </summary>
        /// <returns><c>true</c>, if the url is on the host, <c>false</c> otherwise.</returns>
        /// <param name="url">URL string.</param>
        /// <param name="host">Host string.</param>
        private static bool IsOnHost(string url, string host) {
            if (url == null || string.IsNullOrEmpty(host) || !url.StartsWith(host)) {
                return false;
            }
            if (url.Length == host.Length || host.EndsWith("/")) {
                return true;
            }
            char next = url[host.Length];
            return next == '/' || next == '?' || next == '#';
        }
    }
}
