/*
 * Renders YouTubePlayerWebView as an Android WebView that has JavaScript, DOM storage and autoplay
 * without a user gesture enabled, plus a bridge object exposed to the page as PFAndroid. The page
 * reports player state and playback position through YouTubeWebAppInterface. The renderer passes
 * state changes to the Forms element and remembers the position last reported while paused. After
 * the app has been in the background, the next switch to Playing seeks back to that position. The
 * constructor subscribes to App.AppBackgrounded, and disposing unsubscribes.
 */
using Android.Content;
using Android.Webkit;
using Java.Interop;
using LORVINOR.Android;
using LORVINOR.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(YouTubePlayerWebView), typeof(YouTubePlayerWebViewRenderer))]
namespace LORVINOR.Android
{
    public class YouTubePlayerWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// Set by AppBackgrounded and cleared only once a seek is issued.
        /// </summary>
        private bool _wasPlayerInBackground;
        /// <summary>
        /// Zero means no position is saved, and it is updated only while the element's state is
        /// Pause.
        /// </summary>
        private int _lastPositionBeforePause;

        public YouTubePlayerWebViewRenderer(Context context) : base(context)
        {
            global::LORVINOR.Forms.App.Current.AppBackgrounded += OnAppBackgrounded;
        }

        private void OnAppBackgrounded(object sender, object e)
        {
            _wasPlayerInBackground = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                global::LORVINOR.Forms.App.Current.AppBackgrounded -= OnAppBackgrounded;
            }

            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                Control.Settings.MediaPlaybackRequiresUserGesture = false;
                Control.Settings.JavaScriptEnabled = true;
                Control.Settings.DomStorageEnabled = true;
                Control.Settings.MixedContentMode = MixedContentHandling.AlwaysAllow;

                // AddJavascriptInterface makes the interface object available to the page's
                // JavaScript as the global PFAndroid.
                Control.AddJavascriptInterface(new YouTubeWebAppInterface(PlayerStateChangeCallback, LastSecondPositionChangeCallback), "PFAndroid");
            }
        }

        private void PlayerStateChangeCallback(YouTubePlayerState state)
        {
            if (Element is YouTubePlayerWebView youTubePlayerWebView)
            {
                youTubePlayerWebView.ChangeState(state);

                if (state == YouTubePlayerState.Playing)
                {
                    SeekToBeforeBackgroundPositionIfNecessary();
                }
            }
        }

        private void LastSecondPositionChangeCallback(int seconds)
        {
            // Positions reported during playback are ignored, so they cannot overwrite the point
            // where the user paused.
            if (Element is YouTubePlayerWebView youTubePlayerWebView && youTubePlayerWebView.CurrentState == YouTubePlayerState.Pause)
            {
                _lastPositionBeforePause = seconds;
            }
        }

        /// <summary>
        /// For example, if the video is paused at 95 seconds and the app is then backgrounded, the
        /// next Playing state runs seekTo(95) and resets both fields, so the seek happens only
        /// once. A saved position of 0 never triggers a seek. The script is sent on the main thread
        /// because JavaScript interface callbacks arrive on a WebView background thread.
        /// </summary>
        private void SeekToBeforeBackgroundPositionIfNecessary()
        {
            if (_wasPlayerInBackground && _lastPositionBeforePause > 0)
            {
                var position = _lastPositionBeforePause;
                _wasPlayerInBackground = false;
                _lastPositionBeforePause = 0;
                Device.BeginInvokeOnMainThread(() => Control.EvaluateJavascript($"seekTo({position})", null));
            }
        }
    }
}
