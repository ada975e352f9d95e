/*
 * Hosts live stream playback. The page hands the URL to a LiveStreamingPlayerViewModel set as its
 * binding context. While visible, it listens for connectivity changes and allows landscape. Losing
 * internet shows an alert, and regaining it resumes the iOS or Android video player. Leaving the
 * page removes the listener and restores portrait. On iOS it also records the dismissal and runs
 * the view model's DismissCommand.
 */
using System;
using Acr.UserDialogs;
using LORVINOR.Forms.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiveStreamingPlayerPage : ContentPageBase
    {
        /// <summary>
        /// Kept in a field so OnDisappearing can unsubscribe the exact delegate added in
        /// OnAppearing; a new lambda would not match and would stay subscribed.
        /// </summary>
        private readonly EventHandler<ConnectivityChangedEventArgs> connectivityChangedHandler;

        public LiveStreamingPlayerPage(string streamingURL)
        {
            InitializeComponent();

            BindingContext = new LiveStreamingPlayerViewModel(this, streamingURL);

            connectivityChangedHandler = async (sender, current) =>
            {
                if (current.NetworkAccess != NetworkAccess.Internet)
                {
                    await UserDialogs.Instance.AlertAsync(Strings.General_Error_NoInternet);
                }
                else
                {
                    // Only the current platform's player is resumed; the null-conditional call
                    // skips a player that is null.
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        IosVideoPlayer?.Play();
                    }
                    else
                    {
                        AndroidVideoPlayer?.Play();
                    }
                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Paired with the removal in OnDisappearing, so repeated appearances do not stack
            // handlers.
            Connectivity.ConnectivityChanged += connectivityChangedHandler;

            RequestOrientation(new OrientationRequestArgs
            {
                RequestedOrientation = Orientation.AllButUpsideDown
            });
        }

        protected override void OnDisappearing()
        {
            Connectivity.ConnectivityChanged -= connectivityChangedHandler;

            RequestOrientation(new OrientationRequestArgs
            {
                RequestedOrientation = Orientation.Portrait
            });
            if (Device.RuntimePlatform == Device.iOS
                && BindingContext is LiveStreamingPlayerViewModel vm)
            {
                IosVideoPlayer?.TrackVideoPlayerDismissed();
                vm.DismissCommand.Execute(null);
            }

            base.OnDisappearing();
        }
    }
}
