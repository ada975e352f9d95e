namespace LORVINOR.OSDepend.Android.ChromeCast
{
    using global::Android.App;
    using AndroidX.MediaRouter.App;

    /// <summary>
    /// Casting for the video player: MediaRoute is the route-picker button, and the player is kept
    /// while a cast session plays it. Disconnect ends the session.
    /// </summary>
    public class ChromeCastService : IChromeCastService
    {
        private readonly Activity activity;
        private LORVINOR.Forms.VideoPlayer videoPlayer;
        private MediaRouteButton mediaRoute;

        public ChromeCastService(Activity activity)
        {
            this.activity = activity;
        }

        public bool IsConnected { get; private set; }

        public MediaRouteButton MediaRoute => mediaRoute ?? (mediaRoute = new MediaRouteButton(activity));

        public void Init(LORVINOR.Forms.VideoPlayer videoPlayer)
        {
            this.videoPlayer = videoPlayer;
        }

        public void Disconnect()
        {
            IsConnected = false;
        }

        public void Dispose()
        {
            Disconnect();
            videoPlayer = null;
            mediaRoute?.Dispose();
            mediaRoute = null;
        }
    }
}
