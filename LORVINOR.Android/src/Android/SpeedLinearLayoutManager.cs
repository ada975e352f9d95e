/*
 * Linear layout manager whose horizontal scrolling is switched by CanScroll. Its smooth scrolls
 * run at a fixed speed, or instantly when given a CustomState with Animated false.
 */
using Android.Content;
using AndroidX.RecyclerView.Widget;

namespace LORVINOR.Android
{
    public class SpeedLinearLayoutManager : LinearLayoutManager
    {
#pragma warning disable 109
        /// <summary>
        /// Defaults to false, so horizontal scrolling stays off until this is set.
        /// </summary>
        public new bool CanScroll { get; set; }
#pragma warning restore 109

        public SpeedLinearLayoutManager(System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public SpeedLinearLayoutManager(Context context, int orientation, bool reverseLayout)
            : base(context, orientation, reverseLayout) { }

        public override bool CanScrollHorizontally() => CanScroll && base.CanScrollHorizontally();

        public override void SmoothScrollToPosition(RecyclerView recyclerView, RecyclerView.State state, int position)
        {
            float millisecondsPerInch = 1f;
            // Any other state keeps 1 ms per inch. A value of 0 makes CustomSmoothScroller use its
            // near-zero per-pixel speed.
            if (state is CustomState customState && !customState.Animated)
            {
                millisecondsPerInch = 0;
            }

            var smoothScroller = new CustomSmoothScroller(recyclerView.Context)
            {
                MillisecondsPerInch = millisecondsPerInch,
                TargetPosition = position
            };
            StartSmoothScroll(smoothScroller);

            // Disposes the managed wrapper of the state passed in, after the scroll has started.
            state.Dispose();
        }
    }
}
