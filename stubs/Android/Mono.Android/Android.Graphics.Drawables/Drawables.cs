// Stand-in for Android.Graphics.Drawables Drawable, BitmapDrawable and ColorDrawable (Mono.Android.dll): things a view
// draws. No screen here: a drawable keeps its bitmap or colour and draws nothing; reading one from a stream finds no image.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public abstract class Drawable : Java.Lang.Object
	{
		public static Drawable CreateFromStream (Stream stream, string srcName)
		{
			return null;
		}

		public virtual Drawable Mutate ()
		{
			return this;
		}

		public virtual void SetColorFilter (Color color, PorterDuff.Mode mode)
		{
		}

		public void ClearColorFilter ()
		{
		}
	}

	[Register ("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
	public class BitmapDrawable : Drawable
	{
		public Bitmap Bitmap { get; }
	}

	[Register ("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
	public class ColorDrawable : Drawable
	{
		public ColorDrawable (Color color)
		{
			Color = color;
		}

		public Color Color { get; }
	}
}
