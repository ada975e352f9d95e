// Stand-in for Android.Widget FrameLayout, LinearLayout, AbsoluteLayout, ImageView, ListView and MediaController
// (Mono.Android.dll). No screen here: these views keep their children and what is set on them and draw nothing.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	/// <summary>
	/// Every OnLayout here is empty, so a layout never places its children and they keep zero size
	/// unless laid out directly.
	/// </summary>
	[Register ("android/widget/FrameLayout", DoNotGenerateAcw = true)]
	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context)
		{
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
		}

		[Register ("android/widget/FrameLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height)
			{
			}

			public GravityFlags Gravity { get; set; }
		}
	}

	[Register ("android/widget/LinearLayout", DoNotGenerateAcw = true)]
	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context)
		{
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
		}
	}

	[Register ("android/widget/AbsoluteLayout", DoNotGenerateAcw = true)]
	public class AbsoluteLayout : ViewGroup
	{
		public AbsoluteLayout (Context context) : base (context)
		{
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
		}
	}

	[Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
	public class ImageView : View
	{
		public ImageView (Context context) : base (context)
		{
		}

		public Android.Graphics.Bitmap Bitmap { get; private set; }

		public virtual void SetImageBitmap (Android.Graphics.Bitmap bm)
		{
			Bitmap = bm;
		}

		/// <summary>
		/// The scale type is dropped here; Android uses it to fit the image to the view.
		/// </summary>
		public void SetScaleType (ScaleType scaleType)
		{
		}

		public sealed class ScaleType : Java.Lang.Object
		{
			public static readonly ScaleType FitXy = new ScaleType ();
		}
	}

	[Register ("android/widget/ProgressBar", DoNotGenerateAcw = true)]
	public class ProgressBar : View
	{
		public ProgressBar (Context context) : base (context)
		{
		}
	}

	[Register ("android/widget/ListView", DoNotGenerateAcw = true)]
	public class ListView : ViewGroup
	{
		public ListView (Context context) : base (context)
		{
		}

		public Android.Graphics.Color CacheColorHint { get; set; }

		public void SetSelector (int resID)
		{
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
		}
	}

	[Register ("android/widget/MediaController", DoNotGenerateAcw = true)]
	public class MediaController : FrameLayout
	{
		public MediaController (Context context) : base (context)
		{
		}

		public View AnchorView { get; private set; }

		public virtual void SetAnchorView (View view)
		{
			AnchorView = view;
		}
	}
}
