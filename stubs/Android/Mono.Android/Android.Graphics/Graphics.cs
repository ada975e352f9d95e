// Stand-in for Android.Graphics (Mono.Android.dll): Color, Bitmap, BitmapFactory, Canvas, Paint, Rect, RectF, Matrix,
// Typeface. No screen here: a bitmap holds its size only, drawing on a canvas does nothing and decoding finds no image.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color
	{
		public Color (int argb)
		{
			ToArgb = argb;
		}

		public Color (int r, int g, int b) : this (r, g, b, 255)
		{
		}

		public Color (int r, int g, int b, int a)
		{
			ToArgb = (a << 24) | ((r & 255) << 16) | ((g & 255) << 8) | (b & 255);
		}

		public int ToArgb { get; private set; }

		public byte A {
			get { return (byte) ((ToArgb >> 24) & 255); }
			set { ToArgb = (ToArgb & 0x00FFFFFF) | (value << 24); }
		}

		public static Color LightGray {
			get { return new Color (211, 211, 211); }
		}

		public static explicit operator int (Color color)
		{
			return color.ToArgb;
		}

		public static Color Transparent {
			get { return new Color (0); }
		}

		public static Color Rgb (int r, int g, int b)
		{
			return new Color (r, g, b);
		}
	}

	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object
	{
		Bitmap (int width, int height, Config config)
		{
			Width = width;
			Height = height;
			config_ = config;
		}

		readonly Config config_;

		public int Width { get; }
		public int Height { get; }

		public Config GetConfig ()
		{
			return config_;
		}

		public static Bitmap CreateBitmap (int width, int height, Config config)
		{
			return new Bitmap (width, height, config);
		}

		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			// The matrix is ignored and the result keeps the requested width and height; on
			// Android the size follows the matrix, so rotating a 400×300 region by 90 degrees
			// gives 300×400.
			return new Bitmap (width, height, source.config_);
		}

		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			return new Bitmap (dstWidth, dstHeight, src.config_);
		}

		public bool Compress (CompressFormat format, int quality, Stream stream)
		{
			// Nothing is written here and the result is false; on Android the encoded image goes
			// to the stream and true means success.
			return false;
		}

		public sealed class Config : Java.Lang.Object
		{
			public static readonly Config Argb8888 = new Config ();
		}

		public sealed class CompressFormat : Java.Lang.Object
		{
			public static readonly CompressFormat Jpeg = new CompressFormat ();
			public static readonly CompressFormat Png = new CompressFormat ();
		}
	}

	[Register ("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
	public class BitmapFactory : Java.Lang.Object
	{
		public static Bitmap DecodeByteArray (byte [] data, int offset, int length)
		{
			return null;
		}

		/// <summary>
		/// The options are left as they were, so with InJustDecodeBounds set OutWidth and OutHeight
		/// stay 0; on Android they receive the image size.
		/// </summary>
		public static Bitmap DecodeByteArray (byte [] data, int offset, int length, Options opts)
		{
			return null;
		}

		public static Bitmap DecodeStream (Stream stream, Rect outPadding, Options opts)
		{
			return null;
		}

		public class Options : Java.Lang.Object
		{
			public bool InJustDecodeBounds { get; set; }
			public int InSampleSize { get; set; }
			public int OutHeight { get; set; }
			public int OutWidth { get; set; }
		}
	}

	[Register ("android/graphics/Rect", DoNotGenerateAcw = true)]
	public sealed class Rect : Java.Lang.Object
	{
		public Rect ()
		{
		}

		public Rect (int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
	}

	[Register ("android/graphics/RectF", DoNotGenerateAcw = true)]
	public class RectF : Java.Lang.Object
	{
		public RectF (float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public float Left { get; set; }
		public float Top { get; set; }
		public float Right { get; set; }
		public float Bottom { get; set; }
	}

	[Register ("android/graphics/Matrix", DoNotGenerateAcw = true)]
	public class Matrix : Java.Lang.Object
	{
		public bool PostRotate (float degrees)
		{
			return true;
		}
	}

	public enum TypefaceStyle
	{
		Normal = 0,
		Bold = 1,
	}

	[Register ("android/graphics/Typeface", DoNotGenerateAcw = true)]
	public class Typeface : Java.Lang.Object
	{
		public static Typeface Create (string familyName, TypefaceStyle style)
		{
			return new Typeface ();
		}
	}

	[Register ("android/graphics/Paint", DoNotGenerateAcw = true)]
	public class Paint : Java.Lang.Object
	{
		public Color Color { get; set; }
		public float StrokeWidth { get; set; }
		public float TextSize { get; set; }
		public Align TextAlign { get; set; }

		public Typeface SetTypeface (Typeface typeface)
		{
			return typeface;
		}

		public ColorFilter SetColorFilter (ColorFilter filter)
		{
			return filter;
		}

		public Shader SetShader (Shader shader)
		{
			return shader;
		}

		/// <summary>
		/// The bounds are left unchanged here; on Android they are set to the box that the measured
		/// text takes up.
		/// </summary>
		public void GetTextBounds (string text, int start, int end, Rect bounds)
		{
		}

		public void SetStyle (Style style)
		{
		}

		public sealed class Style : Java.Lang.Object
		{
			public static readonly Style Fill = new Style ();
		}

		public sealed class Align : Java.Lang.Object
		{
			public static readonly Align Center = new Align ();
		}
	}

	[Register ("android/graphics/Canvas", DoNotGenerateAcw = true)]
	public class Canvas : Java.Lang.Object
	{
		public Canvas (Bitmap bitmap)
		{
			Width = bitmap.Width;
			Height = bitmap.Height;
			ClipBounds = new Rect (0, 0, Width, Height);
		}

		public int Width { get; }
		public int Height { get; }
		public Rect ClipBounds { get; }

		public void DrawBitmap (Bitmap bitmap, float left, float top, Paint paint)
		{
		}

		public void DrawBitmap (Bitmap bitmap, Matrix matrix, Paint paint)
		{
		}

		public void DrawCircle (float cx, float cy, float radius, Paint paint)
		{
		}

		public void DrawPoint (float x, float y, Paint paint)
		{
		}

		public void DrawRect (Rect r, Paint paint)
		{
		}

		public void DrawRoundRect (RectF rect, float rx, float ry, Paint paint)
		{
		}

		public void DrawText (string text, float x, float y, Paint paint)
		{
		}

		public void Rotate (float degrees)
		{
		}

		public void Translate (float dx, float dy)
		{
		}
	}
}
