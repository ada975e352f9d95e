// Stand-in for Android.Util.DisplayMetrics (Mono.Android.dll): the screen's size and density (no screen here: zero size, density 1).
using Android.Runtime;

namespace Android.Util
{
	[Register ("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; set; } = 1;
		public int DensityDpi { get; set; } = 160;
		public int HeightPixels { get; set; }
		public int WidthPixels { get; set; }
	}
}
