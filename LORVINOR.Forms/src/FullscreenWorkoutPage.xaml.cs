/*
 * Plays a workout's longform video full screen in any orientation except upside down. One
 * FSWorkoutViewModel drives both the player and the saving spinner. Connectivity handling is the
 * same as on the single-video page: URI sources are checked on appearance and subscribed to
 * changes, with one alert per outage and playback resuming when the connection returns.
 * OnDisappearing skips teardown while the app is backgrounded, and orientation changes are posted
 * to the main thread before the insets are read.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using LORVINOR.Core;
using LORVINOR.DTO;
using LORVINOR.Utilities;
using static LORVINOR.Core.Analytics;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FullscreenWorkoutPage : NoStatusBarPage
    {
        private GALDALINWorkoutViewModel _workoutViewModel;
        private Task _alertTask;
        private OSDepend.VideoSource videoSource;

        public FullscreenWorkoutPage(GALDALINWorkoutViewModel workoutViewModel)
        {
            InitializeComponent();

            HidesNavigationBar = true;

            _workoutViewModel = workoutViewModel;

            // Captured once here; a later change to LongformVideoSource is not seen by the
            // connectivity logic.
            videoSource = workoutViewModel.LongformVideoSource;

            FSWorkoutViewModel viewModel = new FSWorkoutViewModel(this, workoutViewModel, FullscreenVideoPlayer);

            FullscreenVideoPlayer.BindingContext = viewModel;

            // The spinner shares the player's view model instance, so both reflect the same state.
            SavingSpinner.BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (videoSource is OSDepend.UriVideoSource)
            {
                CheckConnectivity();
                Connectivity.ConnectivityChanged += ConnectivityChangedHandler;
            }

            // Unlike the video page, the orientation is fixed here instead of being passed in by
            // the caller.
            RequestOrientation(new OrientationRequestArgs { RequestedOrientation = Orientation.AllButUpsideDown });

            if (Device.RuntimePlatform == Device.iOS)
            {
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
            // Teardown runs only when the app is not backgrounded, so backgrounding leaves the
            // player, the subscription and the orientation in place; the base call runs in both
            // cases.
            if (!App.Current.IsAppBackgrounded)
            {
                if (videoSource is OSDepend.UriVideoSource)
                    Connectivity.ConnectivityChanged -= ConnectivityChangedHandler;

                FullscreenVideoPlayer.Dispose();
                RequestOrientation(new OrientationRequestArgs { RequestedOrientation = Orientation.Portrait });
            }
            
            base.OnDisappearing();
        }

        private void ConnectivityChangedHandler(object sender, ConnectivityChangedEventArgs current)
        {
            CheckConnectivity();
        }

        private async void CheckConnectivity()
        {
            if (!IsVisibleOnScreen)
                return;

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                // Same guard as on the video page: a null or finished alert task allows a new
                // alert, so an outage shows one dialog at a time.
                if (_alertTask?.IsCompleted ?? true)
                {
                    _alertTask = Acr.UserDialogs.UserDialogs.Instance.AlertAsync(LORVINOR.Forms.Resources.Strings.General_Error_NoInternet);
                    await _alertTask;
                }
            }
            else
            {
                FullscreenVideoPlayer?.Play();
            }
        }

        public override void OnOrientationChanged(DisplayOrientation orientation, double width, double height)
        {
            // All of the player update is posted to the main thread, including reading the insets,
            // whichever thread raised the callback.
            Device.BeginInvokeOnMainThread(() =>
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

            });
        }

        protected override AnalyticsProperties GetAnalyticsProperties()
        {
            var properties = base.GetAnalyticsProperties();
            // The null-conditional passes null as the content type if the view-model field is
            // null.
            properties.AddOrUpdate(PropertyKeys.ContentType, _workoutViewModel?.ContentType);
            return properties;
        }
    }
}
