/*
 * Plays one YouTube video in a web view inside a modal page, with a loader view covering the page
 * until the player reports a state. The constructor sets up the view model, which supplies the
 * player HTML, then sets up connectivity handling and a 6-second fallback reload. Player state
 * events switch the loader to the player and drive a stopwatch that measures watch time. On iOS,
 * playing also hides an overlay view. When the page disappears, it sends the watch time to
 * analytics, cancels the pending reload, unsubscribes from connectivity events and returns the
 * orientation to portrait.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using LORVINOR.Core;

using Acr.UserDialogs;

using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YouTubeStreamingPlayerPage : ContentPageBase
    {
        #region Private Readonly Fields
        /// <summary>
        /// The stopwatch adds up playing time over pause and resume cycles. It is reset only after
        /// its total has been sent to analytics.
        /// </summary>
        private readonly Stopwatch _durationAnalyticsStopWatch = new Stopwatch();
        /// <summary>
        /// The token is cancelled once, in OnDisappearing. That stops the fallback reload when it
        /// is still waiting.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        #endregion

        private string _startedAt;
        private string _endedIn;
        /// <summary>
        /// This is true only when internet was available at construction. OnAppearing re-subscribes
        /// only in that case.
        /// </summary>
        private bool _handlesConnectivityChanges;

        private readonly string _videoId;
        private readonly string _videoTitle;
        private readonly string _contentType;

        /// <summary>
        /// The order of steps matters here. BindingContext must be set before InitWebPlayer reads
        /// it, and InitHandlingNoInternetConnection is async void, so it runs only up to its first
        /// await before the constructor continues.
        /// </summary>
        public YouTubeStreamingPlayerPage(string videoId, string videoTitle, string contentType = "")
        {
            _videoId = videoId;
            _videoTitle = videoTitle;
            _contentType = contentType;
            InitializeComponent();

            BindingContext = new YouTubeStreamingPlayerViewModel(this, _videoId);

            InitHandlingNoInternetConnection();
            InitWebPlayer();
            ReloadWebPlayerIfNeeded();
        }

        #region Private Methods
        private void InitWebPlayer()
        {
            // The player stays hidden until the first state change, or until the fallback reload
            // swaps it in.
            youTubeWebView.IsVisible = false;

            var viewModel = BindingContext as YouTubeStreamingPlayerViewModel;
            if (viewModel != null)
            {
                youTubeWebView.Source = new HtmlWebViewSource
                {
                    Html = viewModel.GetHtml(),
                };

                youTubeWebView.OnPlayerStateChanged += (sender, state) =>
                {
                    SwitchLoaderViewToWebPlayerVisibility();

                    // Starting a stopwatch that is already running has no effect. _startedAt is
                    // overwritten on each resume, so it holds the time of the last resume.
                    if (state == YouTubePlayerState.Playing)
                    {
                        HideDisableShareButtonViewForIOS();
                        _durationAnalyticsStopWatch.Start();
                        _startedAt = GetTimeNow();
                    }

                    if (state == YouTubePlayerState.Pause)
                    {
                        _durationAnalyticsStopWatch.Stop();
                        _endedIn = GetTimeNow();
                    }

                    // The page dismisses itself only while the app is in the foreground and a
                    // player page is on the modal stack.
                    if (state == YouTubePlayerState.Ended)
                    {
                        if (!App.Current.IsAppBackgrounded)
                        {
                            if (Navigation.ModalStack.Any(m => m is YouTubeStreamingPlayerPage))
                            {
                                viewModel.DismissCommand.Execute(null);
                            }
                        }

                        _endedIn = GetTimeNow();
                    }
                };
            }
        }

        private async void InitHandlingNoInternetConnection()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                _handlesConnectivityChanges = true;
                Connectivity.ConnectivityChanged += OnConnectivityChanged;
            }
            else
            {
                // The page is dismissed only after the user closes the alert.
                await UserDialogs.Instance.AlertAsync(Strings.General_Error_NoInternet);

                if (BindingContext is YouTubeStreamingPlayerViewModel viewModel)
                {
                    if (Navigation.ModalStack.Any(m => m is YouTubeStreamingPlayerPage))
                    {
                        viewModel.DismissCommand.Execute(null);
                    }
                }
            }
        }


        /// <summary>
        /// Losing internet only shows an alert. Regaining it on iOS rebuilds the player source,
        /// which restarts playback from the HTML.
        /// </summary>
        private async void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs current)
        {
            if (current.NetworkAccess != NetworkAccess.Internet)
            {
                await UserDialogs.Instance.AlertAsync(Strings.General_Error_NoInternet);
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                InitWebPlayer();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (_handlesConnectivityChanges)
            {
                // Removing the handler before adding it keeps a single subscription, even when
                // OnAppearing runs again without a matching OnDisappearing.
                Connectivity.ConnectivityChanged -= OnConnectivityChanged;
                Connectivity.ConnectivityChanged += OnConnectivityChanged;
            }

            RequestOrientation(new OrientationRequestArgs() { RequestedOrientation = Orientation.AllButUpsideDown });
        }

        protected override void OnDisappearing()
        {
            TrackDurationOfLiveStreamViewed();

            RequestOrientation(new OrientationRequestArgs() { RequestedOrientation = Orientation.Portrait });

            _cancellationTokenSource.Cancel();

            Connectivity.ConnectivityChanged -= OnConnectivityChanged;

            base.OnDisappearing();
        }

        public void TrackDurationOfLiveStreamViewed()
        {
            // Nothing is sent when no time has been measured. Resetting afterwards prevents a
            // second disappearance from resending the same total.
            if (_durationAnalyticsStopWatch.ElapsedMilliseconds != 0)
            {
                Analytics.Current.TrackEvent(Analytics.EventKeys.DurationOfLiveStreamViewed, new AnalyticsProperties
                {
                    {Analytics.PropertyKeys.LiveWorkoutVideoUrl, _videoId},
                    {Analytics.PropertyKeys.ContentType, _contentType},
                    {Analytics.PropertyKeys.VideoTitle, _videoTitle},
                    {Analytics.PropertyKeys.VideoStarted, _startedAt ?? "" },
                    {Analytics.PropertyKeys.MinutesWatchedTime, $"{_durationAnalyticsStopWatch.Elapsed:hh\\:mm\\:ss}"},
                    {Analytics.PropertyKeys.VideoEnded, _endedIn ?? "" },
                });

                _durationAnalyticsStopWatch.Reset();
            }
        }

        /// <summary>
        /// Uses a 12-hour clock with the current culture's AM/PM designator. For example, 14:05:09
        /// gives "02:05:09" followed by the PM designator.
        /// </summary>
        private string GetTimeNow() => DateTime.Now.ToString("hh\\:mm\\:ss tt");

        // The YouTube page may not load immediately and it can stay stuck in the black background or spinned loader
        private void ReloadWebPlayerIfNeeded()
        {
            Task.Run(
                async () =>
                {
                    // If the page disappears first, cancellation makes the delay throw inside the
                    // task. In that case the UI callback is never queued.
                    await Task.Delay(6000, _cancellationTokenSource.Token);

                    Device.BeginInvokeOnMainThread(
                        () =>
                        {
                            // A visible loader means no player state has arrived within 6 seconds.
                            // The player is then shown and reloaded.
                            if (loaderView.IsVisible)
                            {
                                youTubeWebView.IsVisible = true;
                                loaderView.IsVisible = false;
                                youTubeWebView.Reload();
                            }
                        });
                }, _cancellationTokenSource.Token);
        }

        private void SwitchLoaderViewToWebPlayerVisibility()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // The 800 ms delay lets the player render before the loader is removed. Later
                // state events find the player already visible and change nothing.
                if (loaderView.IsVisible || !youTubeWebView.IsVisible)
                {
                    await Task.Delay(800);
                    youTubeWebView.IsVisible = true;
                    loaderView.IsVisible = false;
                }
            });
        }

        private void HideDisableShareButtonViewForIOS()
        {
            // On other platforms, the overlay keeps whatever visibility the XAML gives it.
            if (Device.RuntimePlatform == Device.iOS)
            {
                disableShareButtonView.IsVisible = false;
            }
        }
        #endregion
    }
}
