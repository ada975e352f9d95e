/*
 * Extends the platform MediaController so that a media route button supplied at construction
 * appears inside the controller once it is anchored. A null button leaves the stock controller.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace LORVINOR.OSDepend.Android
{
    public class CustomMediaController : MediaController
    {
        private readonly AndroidX.MediaRouter.App.MediaRouteButton _mediaRoute;

        public CustomMediaController(Context context, AndroidX.MediaRouter.App.MediaRouteButton mediaRoute) : base(context)
        {
            _mediaRoute = mediaRoute;
        }

        public override void SetAnchorView(View view)
        {
            base.SetAnchorView(view);

            if (_mediaRoute != null)
            {
                var layoutParams = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.WrapContent, FrameLayout.LayoutParams.WrapContent);
                // Layout param margins are raw pixels, so 15 is not scaled for screen density.
                layoutParams.TopMargin = 15;
                layoutParams.Gravity = GravityFlags.Right;

                AddView(_mediaRoute, layoutParams);
            }
        }
    }
}
