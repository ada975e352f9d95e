/*
 * Shows one video full screen in the orientation chosen by the caller, and puts the screen back to
 * portrait when the page goes away. The constructor binds an FSVideoPageViewModel to
 * FullscreenVideoPlayer. OnAppearing then requests the orientation and starts the player, using
 * iOS safe-area insets on iOS and a zero Thickness on other platforms. For URI sources the page
 * checks connectivity and listens for changes: it shows an alert when there is no internet and
 * resumes playback when there is. OnDisappearing reverses this, and the analytics carry the
 * tracking name and the kind of source.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using static LORVINOR.Core.Analytics;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FullscreenVideoPage : NoStatusBarPage
    {
        #region Private Members

        /// <summary>
        /// Requested on every appearance, not just the first one.
        /// </summary>
        private Orientation desiredOrientation;
        private string trackingName;
        private VideoSource videoSource;
        /// <summary>
        /// Holds the alert currently on screen, so a burst of connectivity events opens only one
        /// dialog.
        /// </summary>
        private Task _alertTask;

        #endregion

        #region Constructor

        public FullscreenVideoPage(VideoSource videoSource, Orientation desiredOrientation, string trackingName)
        {
            InitializeComponent();

            this.trackingName = trackingName;
            this.videoSource = videoSource;

            HidesNavigationBar = true;

            FullscreenVideoPlayer.BindingContext = new FSVideoPageViewModel(this, videoSource, FullscreenVideoPlayer);
            this.desiredOrientation = desiredOrientation;
        }

        #endregion

        #region Connection Checking

        private void ConnectivityChangedHandler(object sender, ConnectivityChangedEventArgs current)
        {
            CheckConnectivity();
        }

        private async void CheckConnectivity()
        {
            // Connectivity events can arrive while another page covers this one; returning here
            // avoids alerts or playback behind that page.
            if (!IsVisibleOnScreen)
                return;

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                // A null task (no alert shown yet) or a finished one allows a new alert; while an
                // alert is still open, further drops show nothing.
                if (_alertTask?.IsCompleted ??  true)
                {
                    _alertTask = Acr.UserDialogs.UserDialogs.Instance.AlertAsync(Strings.General_Error_NoInternet);
                    await _alertTask;
                }
            }
            else
            {
                // Any return of internet access restarts playback without the user doing anything.
                FullscreenVideoPlayer?.Play();
            }
        }

        #endregion

        #region Lifecycle

        protected override AnalyticsProperties GetAnalyticsProperties()
        {
            var properties = base.GetAnalyticsProperties();

            properties.AddOrUpdate(PropertyKeys.TrackingName, trackingName);

            if (videoSource != null)
            {
                // Only these three subclasses get a type label; any other VideoSource records just
                // its source string.
                if (videoSource is UriVideoSource)
                    properties.AddOrUpdate(PropertyKeys.VideoSourceType, "UriVideoSource");
                else if (videoSource is FileVideoSource)
                    properties.AddOrUpdate(PropertyKeys.VideoSourceType, "FileVideoSource");
                else if (videoSource is ResourceVideoSource)
                    properties.AddOrUpdate(PropertyKeys.VideoSourceType, "ResourceVideoSource");

                properties.AddOrUpdate(PropertyKeys.VideoSourcePath, videoSource.GetSourceString());
            }

            return properties;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (videoSource is UriVideoSource)
            {
                CheckConnectivity();
                // Subscribed only for URI sources; OnDisappearing unsubscribes under the same
                // test, so each subscribe has a matching unsubscribe.
                Connectivity.ConnectivityChanged += ConnectivityChangedHandler;
            }

            RequestOrientation(new OrientationRequestArgs { RequestedOrientation = desiredOrientation });

            if (Device.RuntimePlatform == Device.iOS)
            {
                // On iOS the player is given the safe-area insets; other platforms pass a zero
                // Thickness.
                var insets = On<iOS>().SafeAreaInsets();
                FullscreenVideoPlayer.Initialize(insets);
            }
            else
            {
                FullscreenVideoPlayer.Initialize(new Thickness());
            }
        }

        protected override void OnDisappearing()
        {
            if (videoSource is UriVideoSource)
                Connectivity.ConnectivityChanged -= ConnectivityChangedHandler;

            // The player is disposed on every disappearance and initialized again by OnAppearing.
            FullscreenVideoPlayer.Dispose();
            // Portrait is requested before the base call, so the page underneath comes back in
            // portrait.
            RequestOrientation(new OrientationRequestArgs {RequestedOrientation = Orientation.Portrait});
            base.OnDisappearing();
        }

        /// <summary>
        /// Insets are read again on each rotation, because they can differ between orientations.
        /// </summary>
        public override void OnOrientationChanged(DisplayOrientation orientation, double width, double height)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                var insets = On<iOS>().SafeAreaInsets();
                FullscreenVideoPlayer.OnOrientationChanged(orientation, width, height, insets);
            }
            else
            {
                FullscreenVideoPlayer.OnOrientationChanged(orientation, width, height, new Thickness());
            }
        }

        #endregion
    }
}
