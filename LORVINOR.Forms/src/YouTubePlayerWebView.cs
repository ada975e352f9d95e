/*
 * Tracks a YouTube player's state inside a web view, announcing each actual change through
 * OnPlayerStateChanged and then logging it.
 */
using System;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class YouTubePlayerWebView : WebView
    {
        public event EventHandler<YouTubePlayerState> OnPlayerStateChanged;

        public YouTubePlayerState CurrentState { get; private set; }

        public void ChangeState(YouTubePlayerState playerState)
        {
            // Repeating the current state raises no event and logs nothing.
            if (CurrentState != playerState)
            {
                CurrentState = playerState;
                OnPlayerStateChanged?.Invoke(this, playerState);
                Logger.Current.Debug("YouTubePlayerWebView -> CurrentState : " + CurrentState.ToString());
            }
        }
    }
}
