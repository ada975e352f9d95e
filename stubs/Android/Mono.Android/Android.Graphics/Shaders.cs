// Stand-in for Android.Graphics PointF, PorterDuff, ColorFilter, PorterDuffColorFilter, Shader and LinearGradient
// (Mono.Android.dll): values a paint is given; no screen here, so they are only kept.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/PointF", DoNotGenerateAcw = true)]
	public class PointF : Java.Lang.Object
	{
		public PointF (float x, float y)
		{
			X = x;
			Y = y;
		}

		public float X { get; set; }
		public float Y { get; set; }
	}

	[Register ("android/graphics/PorterDuff", DoNotGenerateAcw = true)]
	public class PorterDuff : Java.Lang.Object
	{
		public sealed class Mode : Java.Lang.Object
		{
			public static readonly Mode SrcAtop = new Mode ();
			public static readonly Mode SrcIn = new Mode ();
		}
	}

	[Register ("android/graphics/ColorFilter", DoNotGenerateAcw = true)]
	public class ColorFilter : Java.Lang.Object
	{
	}

	[Register ("android/graphics/PorterDuffColorFilter", DoNotGenerateAcw = true)]
	public class PorterDuffColorFilter : ColorFilter
	{
		public PorterDuffColorFilter (Color color, PorterDuff.Mode mode)
		{
		}
	}

	[Register ("android/graphics/Shader", DoNotGenerateAcw = true)]
	public class Shader : Java.Lang.Object
	{
		public sealed class TileMode : Java.Lang.Object
		{
			public static readonly TileMode Clamp = new TileMode ();
		}
	}

	[Register ("android/graphics/LinearGradient", DoNotGenerateAcw = true)]
	public class LinearGradient : Shader
	{
		/// <summary>
		/// Every argument is dropped, so this shader keeps no points or colours; on Android it
		/// paints that gradient.
		/// </summary>
		public LinearGradient (float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile)
		{
		}
	}
}
