using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;

using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace LORVINOR.Android
{
	/// <summary>
	/// Linear scroller whose speed is given in milliseconds per inch.
	/// </summary>
	public class CustomSmoothScroller : LinearSmoothScroller
	{
        public float MillisecondsPerInch { get; set; } = -1f;

        public CustomSmoothScroller(Context context, float millisecondsPerInch = -1f)
            : base(context)
        {
            this.MillisecondsPerInch = millisecondsPerInch;
        }

        protected CustomSmoothScroller(System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        { }

        protected override float CalculateSpeedPerPixel(DisplayMetrics displayMetrics)
        {
            // standard swipe
            if (MillisecondsPerInch < 0) MillisecondsPerInch = 1f;

            // Converts to milliseconds per pixel, and a non-positive value gives a near-zero value,
            // so each scroll step lasts 1 ms (RecyclerView refuses a 0 ms step). Example: 1 ms
            // per inch at density 2 gives 0.5 ms per pixel.
            return MillisecondsPerInch <= 0 ? 0.000001f : MillisecondsPerInch / displayMetrics.Density;
        }
	}
}
