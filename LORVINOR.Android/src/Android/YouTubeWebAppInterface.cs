/*
 * Acts as the bridge object that page JavaScript calls to report YouTube player state and playback
 * position. Each exported method passes its argument straight to the callback supplied at
 * construction.
 */
using System;
using Android.Webkit;
using Java.Interop;
using Java.Lang;
using LORVINOR.Forms;

namespace LORVINOR.Android
{
	public class YouTubeWebAppInterface : Java.Lang.Object
    {
        private readonly Action<YouTubePlayerState> _playerStateChangeCallback;
        private readonly Action<int> _lastSecondPositionChangeCallback;

        public YouTubeWebAppInterface(
            Action<YouTubePlayerState> playerStateChangeCallback,
            Action<int> lastSecondPositionChangeCallback)
        {
            _playerStateChangeCallback = playerStateChangeCallback;
            _lastSecondPositionChangeCallback = lastSecondPositionChangeCallback;
        }

        /// <summary>
        /// Export exposes the method to Java by name, and JavascriptInterface makes it callable
        /// from the WebView's JavaScript.
        /// </summary>
        [Export]
        [JavascriptInterface]
        public void OnPlayerStateChange(int state)
        {
            // The raw integer is cast with no range check, so a code outside YouTubePlayerState
            // passes through as an undeclared enum value.
            _playerStateChangeCallback((YouTubePlayerState)state);
        }

        [Export]
        [JavascriptInterface]
        public void GetCurrentPosition(int seconds)
        {
            _lastSecondPositionChangeCallback(seconds);
        }
    }
}
