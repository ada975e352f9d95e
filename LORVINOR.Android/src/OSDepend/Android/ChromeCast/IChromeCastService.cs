/*
 * Contract for a cast service bound to a video player, exposing connection state, a route button
 * and teardown.
 */
namespace LORVINOR.OSDepend.Android.ChromeCast
{
    using AndroidX.MediaRouter.App;

    public interface IChromeCastService
    {
        bool IsConnected { get; }

        MediaRouteButton MediaRoute { get; }

        void Init(LORVINOR.Forms.VideoPlayer videoPlayer);

        void Disconnect();

        void Dispose();
    }
}
