// Stand-in for the Android Image Cropper's CropImageView (Com.Theartofdev.Edmodo.Cropper). No screen here: the view
// keeps its bitmap, rotating turns it, and the cropped image is the whole (rotated) bitmap.
using System;
using Android.Content;
using Android.Graphics;

namespace Com.Theartofdev.Edmodo.Cropper
{
	public class CropImageView : global::Android.Widget.FrameLayout
	{
		Bitmap bitmap;

		public CropImageView (Context context) : base (context)
		{
		}

		public Bitmap CroppedImage {
			get { return bitmap; }
		}

		public void SetImageBitmap (Bitmap bitmap)
		{
			this.bitmap = bitmap;
		}

		public void SetAspectRatio (int aspectRatioX, int aspectRatioY)
		{
		}

		public void RotateImage (int degrees)
		{
			if (bitmap == null)
				return;
			var matrix = new Matrix ();
			matrix.PostRotate (degrees);
			bitmap = Bitmap.CreateBitmap (bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
		}

		public void ResetCropRect ()
		{
		}
	}
}
