/*
 * A fullscreen view that wraps the XAML-declared videoPlayer, relays its status changes and
 * playback errors as its own events, and positions a dismiss button for the platform and safe
 * area. The constructor binds five properties to paths on the BindingContext and subscribes to the
 * player and to App.Current lifecycle events. On backgrounding it pauses playback and, on Android,
 * saves the position; resume undoes both. Dispose detaches every handler that the constructor
 * attached.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using LORVINOR.Core;
using LORVINOR.OSDepend;

namespace LORVINOR.Forms
{
    public partial class FullscreenVideoPlayer: ContentView, IDisposable
    {

        /// <summary>
        /// Written by OnAppBackgrounded on Android when not casting, and read back by OnAppResumed
        /// on Android.
        /// </summary>
        TimeSpan previousVideoPosution;
        /// <summary>
        /// Makes Dispose idempotent: once set, later Dispose calls return before unsubscribing
        /// again.
        /// </summary>
        bool disposed;

        public event EventHandler VideoPlaying;
        public event EventHandler VideoPaused;
        public event EventHandler PlaybackError;
        public static readonly BindableProperty VideoSourceProperty = BindableProperty.Create(nameof(VideoSource), typeof(VideoSource), typeof(FullscreenVideoPlayer), null, propertyChanged: default(BindableProperty.BindingPropertyChangedDelegate), defaultValueCreator: default(BindableProperty.CreateDefaultValueDelegate), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty OnVideoCompletedCommandProperty = BindableProperty.Create(nameof(OnVideoCompletedCommand), typeof(ICommand), typeof(FullscreenVideoPlayer), null, propertyChanged: default(BindableProperty.BindingPropertyChangedDelegate), defaultValueCreator: default(BindableProperty.CreateDefaultValueDelegate), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty OnDismissCommandProperty = BindableProperty.Create(nameof(OnDismissCommand), typeof(ICommand), typeof(FullscreenVideoPlayer), null, propertyChanged: default(BindableProperty.BindingPropertyChangedDelegate), defaultValueCreator: default(BindableProperty.CreateDefaultValueDelegate), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty ThumbnailURLProperty = BindableProperty.Create(nameof(ThumbnailURL), typeof(string), typeof(VideoPlayer), null, propertyChanged: default(BindableProperty.BindingPropertyChangedDelegate), defaultValueCreator: default(BindableProperty.CreateDefaultValueDelegate), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty VideoNameProperty = BindableProperty.Create(nameof(VideoName), typeof(string), typeof(VideoPlayer), null, propertyChanged: default(BindableProperty.BindingPropertyChangedDelegate), defaultValueCreator: default(BindableProperty.CreateDefaultValueDelegate), defaultBindingMode: BindingMode.TwoWay);

        [Xamarin.Forms.TypeConverter(typeof(VideoSourceConverter))]
        public VideoSource VideoSource
        {
            get { return (VideoSource)GetValue(VideoSourceProperty); }
            set { SetValue(VideoSourceProperty, value); }
        }

        public ICommand OnVideoCompletedCommand
        {
            get { return (ICommand)GetValue(OnVideoCompletedCommandProperty); }
            set { SetValue(OnVideoCompletedCommandProperty, value); }
        }

        public ICommand OnDismissCommand
        {
            get { return (ICommand)GetValue(OnDismissCommandProperty); }
            set { SetValue(OnDismissCommandProperty, value); }
        }

        public string ThumbnailURL
        {
            get { return (string)GetValue(ThumbnailURLProperty); }
            set { SetValue(ThumbnailURLProperty, value); }
        }

        public string VideoName
        {
            get { return (string)GetValue(VideoNameProperty); }
            set { SetValue(VideoNameProperty, value); }
        }

        /// <summary>
        /// Set only when backgrounding paused a video that was not already paused, so resume
        /// restarts that video but leaves a user-paused video paused.
        /// </summary>
        public bool PausedByAppStateChange { get; set; }
        
        public FullscreenVideoPlayer()
        {
            InitializeComponent();
            
            // These bindings resolve against the BindingContext, so the view model must expose
            // properties named VideoSource, DismissCommand, VideoCompletedCommand, VideoName and
            // ThumbnailURL.
            SetBinding(
                FullscreenVideoPlayer.VideoSourceProperty,
                new Binding(nameof(VideoSource))
            );

            SetBinding(
                FullscreenVideoPlayer.OnDismissCommandProperty,
                new Binding("DismissCommand")
            );

            SetBinding(
                FullscreenVideoPlayer.OnVideoCompletedCommandProperty,
                new Binding("VideoCompletedCommand")
            );

            SetBinding(
                FullscreenVideoPlayer.VideoNameProperty,
                new Binding(nameof(VideoName))
            );

            SetBinding(
                FullscreenVideoPlayer.ThumbnailURLProperty,
                new Binding(nameof(ThumbnailURL))
            );

            // App.Current holds a reference to this view through the two lifecycle handlers until
            // Dispose(true) removes them.
            videoPlayer.PropertyChanged += VideoPlayer_PropertyChanged;
            videoPlayer.PlaybackError += VideoPlayer_PlaybackError;

            App.Current.AppBackgrounded += OnAppBackgrounded;
            App.Current.AppResumed += OnAppResumed;

        }
        
        /// <summary>
        /// Reads this.Width and this.Height on iOS, so the button position depends on the view
        /// having been laid out already.
        /// </summary>
        public void Initialize(Thickness safeAreaInsets = default(Thickness))
        {
            PositionDismissButton(safeAreaInsets);
        }

        /// <summary>
        /// Repositions the dismiss button from the safe-area insets and the view's current size;
        /// the orientation, width and height arguments are not read here.
        /// </summary>
        public void OnOrientationChanged(DisplayOrientation orientation, double width, double height, Thickness safeAreaInsets = default(Thickness))
        {
            PositionDismissButton(safeAreaInsets);
        }

        void OnAppBackgrounded(object sender, EventArgs e)
        {
            //Pause video only if not already paused
            if (videoPlayer.Status != VideoStatus.Paused)
            {
                Pause();
                PausedByAppStateChange = true;
            }
            //On Android as video playback stops when the app is backgrounded
            //backup the current playback position so that we start again from this position
            if (Device.RuntimePlatform == Device.Android)
            {
                // A cast session keeps playing on the remote device, so no local position is saved
                // in that case.
                if (!videoPlayer.ChromeCastIsConnected)
                {
                    previousVideoPosution = videoPlayer.Position;
                }
            }
        }

        void OnAppResumed(object sender, EventArgs e)
        {
            // While casting, resume neither restarts playback nor clears PausedByAppStateChange.
            if (videoPlayer.ChromeCastIsConnected)
                return;

            if (PausedByAppStateChange)
            {
                Play();
                PausedByAppStateChange = false;
            }

            //On Android as video playback stops when the app is backgrounded, on resume restore the playback position.
            if (Device.RuntimePlatform == Device.Android)
            {
                // Playback is restarted first and the position is set afterwards, seeking to the
                // value saved when the app went to the background.
                videoPlayer.Position = previousVideoPosution;
            }
        }

        public void Play()
        {
            videoPlayer.Play();
        }

        public void Pause()
        {
            videoPlayer.Pause();
        }

        public void Stop()
        {
            videoPlayer.Stop();
        }

        private void PositionDismissButton(Thickness safeAreaInsets)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                // The right inset is 26 when a bottom safe-area inset exists, else 6; e.g. Width
                // 375 with no bottom inset gives 375 - 6 - 62 + 8.5 = 315.5.
                double offset = safeAreaInsets.Bottom == 0 ? 6 : 26;
                 // 8.5 is the miscellaneous offset.
                double rightOffset = this.Width - offset - 62 + 8.5;

                if (this.Width < this.Height)
                {
                    // Portrait: with Top 44 and Bottom 34 the top is 39 + 44 = 83; with no bottom
                    // inset and Top 20 it is 59 + 20 = 79.
                    double topOffset = (safeAreaInsets.Bottom == 0 ? 59 : 39) + safeAreaInsets.Top;

                    // Flags None make the rectangle absolute units, so x and y are the computed
                    // offsets and the button is 45 by 45.
                    AbsoluteLayout.SetLayoutFlags(dismissButton, AbsoluteLayoutFlags.None);
                    AbsoluteLayout.SetLayoutBounds(dismissButton, new Rectangle(rightOffset, topOffset, 45, 45));
                }
                else
                {
                    // Landscape ignores the top inset and adds the bottom one, e.g. Bottom 21
                    // gives 59 + 21 = 80.
                    double topOffset = 59 + safeAreaInsets.Bottom;

                    AbsoluteLayout.SetLayoutFlags(dismissButton, AbsoluteLayoutFlags.None);
                    AbsoluteLayout.SetLayoutBounds(dismissButton, new Rectangle(rightOffset, topOffset, 45, 45));
                }
            }
            else
            {
                // Position-proportional x .95 and y .05 place the 45-by-45 button near the
                // top-right corner as fractions of the free space, independent of the view size.
                AbsoluteLayout.SetLayoutFlags(dismissButton, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(dismissButton, new Rectangle(.95, .05, 45, 45));
            }
        }

        private void VideoPlayer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Status changes are relayed; every status other than Playing raises VideoPaused.
            if (e.PropertyName == VideoPlayer.StatusProperty.PropertyName)
            {
                if (videoPlayer.Status == VideoStatus.Playing)
                {
                    OnVideoPlaying();
                }
                else
                {
                    OnVideoPaused();
                }
            }
        }

        void VideoPlayer_PlaybackError(object sender, EventArgs e)
        {
            // Re-raised with this view as sender and empty arguments, so handlers do not see the
            // inner player or any data it sent.
            PlaybackError?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Public, so callers can raise VideoPlaying directly without a status change on the
        /// player.
        /// </summary>
        public void OnVideoPlaying()
        {
            this.VideoPlaying?.Invoke(this, EventArgs.Empty);
        }
        
        public void OnVideoPaused()
        {
            this.VideoPaused?.Invoke(this, EventArgs.Empty);
        }

        #region Dispose
        /// <summary>
        /// Dispose the object
        /// </summary>
        public void Dispose()
        {
            // Runs the managed cleanup path once; repeated calls are stopped by the disposed flag.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only when disposing is true are the dismissal tracked and the handlers detached; the
        /// flag is set in either case, so a later Dispose(true) does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                //Track event video player dismissed
                videoPlayer.TrackVideoPlayerDismissed();
                videoPlayer.PropertyChanged -= VideoPlayer_PropertyChanged;
                videoPlayer.PlaybackError -= VideoPlayer_PlaybackError;
                App.Current.AppBackgrounded -= OnAppBackgrounded;
                App.Current.AppResumed -= OnAppResumed;
            }

            disposed = true;
        }
        #endregion

        public AnalyticsProperties GetVideoPlayerAnalyticsProperties()
        {
            // Returns an empty AnalyticsProperties instead of null when videoPlayer is null or its
            // call returns null.
            return this.videoPlayer?.GetVideoPlayerAnalyticsProperties() ?? new AnalyticsProperties();
        }
    }
}
