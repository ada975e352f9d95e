/*
 * Renders a LiveStreamingPlayer as a full-screen ExoPlayer PlayerView that plays an HLS stream
 * from the element's SourceUrl. The first element change builds the media source and the player
 * and view, prepares the source, and subscribes to activity state. It also sets the window to full
 * screen and starts playback. PlayRequested prepares the source again and plays. Of the activity
 * events, only Paused is handled, and it stops playback. Dispose unsubscribes, releases the player
 * and clears full screen.
 */
using System;
using Android.Content;
using Android.Net;
using Android.Views;
using AndroidX.AppCompat.App;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Source.Hls;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.UI;
using Com.Google.Android.Exoplayer2.Upstream;
using Com.Google.Android.Exoplayer2.Util;
using Plugin.CurrentActivity;
using LORVINOR.Forms;
using Xamarin.Forms.Platform.Android;

namespace LORVINOR.Android
{
    public class LiveStreamingPlayerRenderer : ViewRenderer<LiveStreamingPlayer, View>
    {
        private readonly AppCompatActivity _activity;
        private PlayerView _playerView;
        private SimpleExoPlayer _player;
        private IMediaSource _hlsMediaSource;

        public LiveStreamingPlayerRenderer(Context context) : base(context)
        {
            // The context must be an AppCompatActivity, or this cast throws. Its window is used
            // for the full-screen flags.
            _activity = (AppCompatActivity)Context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<LiveStreamingPlayer> args)
        {
            base.OnElementChanged(args);

            if (args.NewElement != null)
            {
                // The handler is attached before the Control check, so every new element gets it
                // even when the view already exists.
                args.NewElement.PlayRequested += OnPlayRequested;

                if (Control == null)
                {
                    // The player and media source are built once per renderer, so a later
                    // element's SourceUrl is not loaded.
                    if (_player == null)
                    {
                        var url = args.NewElement.SourceUrl?.Uri;
                        var uri = global::Android.Net.Uri.Parse(url);
                        var httpDataSourceFactory = new DefaultHttpDataSourceFactory(Util.GetUserAgent(Context, "StreamViewer"));
                        _hlsMediaSource = new HlsMediaSource.Factory(httpDataSourceFactory).CreateMediaSource(uri);
                        InitializePlayer();
                        SetSource();

                        CrossCurrentActivity.Current.ActivityStateChanged += OnActivityStateChanged;
                    }

                    // Full screen is set here and cleared only in Dispose.
                    _activity.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);

                    Play();
                }
            }

            if (args.OldElement != null)
            {
                args.OldElement.PlayRequested -= OnPlayRequested;
            }
        }

        /// <summary>
        /// Creates the player with a default track selector and wraps it in a PlayerView that
        /// becomes the native control. SetSource must run after this because it uses _player.
        /// </summary>
        private void InitializePlayer()
        {
            var trackSelector = new DefaultTrackSelector();
            _player = ExoPlayerFactory.NewSimpleInstance(Context, trackSelector);
            _playerView = new PlayerView(Context)
            {
                Player = _player
            };

            SetNativeControl(_playerView);
        }

        private void SetSource()
        {
            // Calling Prepare again, as Restart does for PlayRequested, reloads the same source.
            _player.Prepare(_hlsMediaSource);
        }

        private void OnPlayRequested(object sender, EventArgs args)
        {
            Restart();
        }

        private void OnActivityStateChanged(object sender, ActivityEventArgs eventArgs)
        {
            switch (eventArgs.Event)
            {
                case Plugin.CurrentActivity.ActivityEvent.Paused:
                    Pause();
                    break;
            }
        }

        private void Restart()
        {
            SetSource();
            // With PlayWhenReady true, playback starts once the player is ready; Pause sets it to
            // false to hold playback.
            _player.PlayWhenReady = true;
        }

        private void Play()
        {
            _player.PlayWhenReady = true;
        }

        private void Pause()
        {
            _player.PlayWhenReady = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing first keeps a late pause event from reaching the released player.
            CrossCurrentActivity.Current.ActivityStateChanged -= OnActivityStateChanged;
            _player?.Release();
            _activity.Window.ClearFlags(WindowManagerFlags.Fullscreen);

            if (_playerView != null)
            {
                _playerView = null;
            }

            base.Dispose(disposing);

            // Control is the PlayerView set through SetNativeControl, disposed after the base
            // dispose.
            if (Control != null)
            {
                Control.Dispose();
            }
        }
    }
}
