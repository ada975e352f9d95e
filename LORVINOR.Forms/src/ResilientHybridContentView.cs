/*
 * Hosts a web view that shows remote HTML and switches to a local fallback page when navigation
 * fails before any remote load has succeeded. The web view's ContentType records which kind of
 * page is showing, and two timestamps record the last successful remote load and the last
 * navigation error. Navigation events update these timestamps and send analytics events.
 * OnAppearing uses the content type and the timestamps to decide whether to retry the remote page.
 * Its reload intervals and event names come from bindable properties.
 */
using System;
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Xamarin.Forms.WebView;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResilientHybridContentView : ContentView, IViewAppearanceDelegate
    {
        public ResilientHybridContentView()
        {
            InitializeComponent();

            // Handlers are attached before the first load so that the outcome of that load is
            // already recorded.
            webView.OnNavigationError += NavigationError;
            webView.OnNavigationCompleted += NavigationCompleted;

            LoadRemoteContent();
        }

        /// <summary>
        /// Reloads remote content because RemoteHtmlSource and the other bound values may change
        /// with the new context.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            LoadRemoteContent();
        }

        public static readonly BindableProperty SuppressScrollingProperty = BindableProperty.Create(
            nameof(SuppressScrolling),
            typeof(bool),
            typeof(ResilientHybridContentView),
            true,
            BindingMode.OneWay);

        /// <summary>
        /// Default of 120 seconds is how long a loaded remote page stays before OnAppearing
        /// refreshes it.
        /// </summary>
        public static readonly BindableProperty SuccessReloadTimeInSecondsProperty = BindableProperty.Create(
            nameof(SuccessReloadTimeInSeconds),
            typeof(int),
            typeof(ResilientHybridContentView),
            120,
            BindingMode.OneWay);

        /// <summary>
        /// Default of 20 seconds is how long OnAppearing waits after the last error before it
        /// retries the remote page.
        /// </summary>
        public static readonly BindableProperty ErrorReloadTimeInSecondsProperty = BindableProperty.Create(
            nameof(ErrorReloadTimeInSeconds),
            typeof(int),
            typeof(ResilientHybridContentView),
            20,
            BindingMode.OneWay);

        public static readonly BindableProperty RemoteHtmlSourceProperty = BindableProperty.Create(
            nameof(RemoteHtmlSource),
            typeof(string),
            typeof(ResilientHybridContentView),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty LocalFallbackHtmlSourceProperty = BindableProperty.Create(
            nameof(LocalFallbackHtmlSource),
            typeof(string),
            typeof(ResilientHybridContentView),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty NavigationTrackingEventNameProperty = BindableProperty.Create(
            nameof(NavigationTrackingEventName),
            typeof(string),
            typeof(ResilientHybridContentView),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty NavigationErrorTrackingEventNameProperty = BindableProperty.Create(
            nameof(NavigationErrorTrackingEventName),
            typeof(string),
            typeof(ResilientHybridContentView),
            null,
            BindingMode.OneWay);

        public int SuccessReloadTimeInSeconds
        {
            get => (int)GetValue(SuccessReloadTimeInSecondsProperty);
            set => SetValue(SuccessReloadTimeInSecondsProperty, value);
        }

        public int ErrorReloadTimeInSeconds
        {
            get => (int)GetValue(ErrorReloadTimeInSecondsProperty);
            set => SetValue(ErrorReloadTimeInSecondsProperty, value);
        }

        public string RemoteHtmlSource
        {
            get => (string)GetValue(RemoteHtmlSourceProperty);
            set => SetValue(RemoteHtmlSourceProperty, value);
        }

        public string LocalFallbackHtmlSource
        {
            get => (string)GetValue(LocalFallbackHtmlSourceProperty);
            set => SetValue(LocalFallbackHtmlSourceProperty, value);
        }

        public string NavigationTrackingEventName
        {
            get => (string)GetValue(NavigationTrackingEventNameProperty);
            set => SetValue(NavigationTrackingEventNameProperty, value);
        }

        public string NavigationErrorTrackingEventName
        {
            get => (string)GetValue(NavigationErrorTrackingEventNameProperty);
            set => SetValue(NavigationErrorTrackingEventNameProperty, value);
        }

        public bool SuppressScrolling
        {
            get => (bool)GetValue(SuppressScrollingProperty);
            set => SetValue(SuppressScrollingProperty, value);
        }

        /// <summary>
        /// MinValue means "never happened". It makes elapsed spans in OnAppearing very large, and
        /// NavigationError tests lastSuccessfulLoad against it.
        /// </summary>
        private DateTime lastSuccessfulLoad = DateTime.MinValue;
        private DateTime lastError = DateTime.MinValue;

        /// <summary>
        /// Example with the default 20 seconds: if an error occurred at time T and the fallback is
        /// showing, appearing at T+15s does nothing, while appearing at T+25s retries. While the
        /// Internet type is set and no load has yet succeeded, every appearance reloads.
        /// </summary>
        public void OnAppearing()
        {
            var errorSpan = DateTime.Now.Subtract(lastError);
            var successSpan = DateTime.Now.Subtract(lastSuccessfulLoad);

            // try reload after error
            if (webView.ContentType == WebViewContentType.LocalFile &&
                errorSpan > TimeSpan.FromSeconds(ErrorReloadTimeInSeconds))
            {
                LoadRemoteContent();
            }
            // or reload after success
            else if (webView.ContentType == WebViewContentType.Internet &&
                successSpan > TimeSpan.FromSeconds(SuccessReloadTimeInSeconds))
            {
                LoadRemoteContent();
            }
        }

        private void LoadRemoteContent()
        {
            // ContentType is set before the source changes, so handlers raised by this navigation
            // treat it as a remote load.
            webView.ContentType = WebViewContentType.Internet;

            var remoteHtmlSource = RemoteHtmlSource;
            // If the source is null or matches the current one, the page is force-refreshed
            // instead of being reassigned.
            if (remoteHtmlSource != null &&
                !remoteHtmlSource.Equals(webView.Source))
            {

                webView.Source = remoteHtmlSource;
            }
            else
            {
                webView.ForceRefresh();
            }
        }

        private void LoadLocalFallbackContent()
        {
            // Marks the view as showing the fallback, so completion of this page is not counted as
            // a remote success.
            webView.ContentType = WebViewContentType.LocalFile;
            webView.Source = LocalFallbackHtmlSource;
        }

        private void NavigationCompleted(object sender, string e)
        {
            // Only remote loads update lastSuccessfulLoad and are tracked, so a completed fallback
            // page is ignored here.
            if (webView.ContentType == WebViewContentType.Internet)
            {
                lastSuccessfulLoad = DateTime.Now;

                var properties = new AnalyticsProperties();
                properties.AddOrUpdate(Analytics.PropertyKeys.LinkURL, e);
                Analytics.Current.TrackEvent(NavigationTrackingEventName, properties);
            }
        }

        private void NavigationError(object sender, WebViewErrorEventArgs e)
        {
            // The error time is recorded before the fallback check, so OnAppearing measures its
            // retry delay from this moment.
            lastError = DateTime.Now;

            // The view falls back only if no remote load has ever succeeded. After the first
            // success, later errors leave the content type as Internet.
            if (lastSuccessfulLoad <= DateTime.MinValue)
            {
                LoadLocalFallbackContent();
            }

            var properties = new AnalyticsProperties();
            // The null-conditional operators let a missing event argument still produce an error
            // event, with null values for the URL and error code.
            properties.AddOrUpdate(Analytics.PropertyKeys.LinkURL, e?.uri);
            properties.AddOrUpdate(Analytics.PropertyKeys.Error, e?.ErrorCode.ToString());
            Analytics.Current.TrackEvent(NavigationErrorTrackingEventName, properties);
        }
    }
}
