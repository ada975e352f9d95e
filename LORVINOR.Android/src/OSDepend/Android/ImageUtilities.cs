/*
 * Loads a photo from a file path or a content URI. It decodes the photo downsampled by a power of
 * two toward 2000 px, scales it so its longer side is 1000 px, and rotates it upright using its
 * EXIF orientation. Both public entry points share ResizeAndRotateIfNeeded, and only orientations
 * 6 and 8 cause a rotation. The URI path opens the content stream three times: for EXIF, for
 * bounds and for the decode. Below Android N, EXIF is not read from URIs, so those images are
 * never rotated.
 */
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Provider;
using LORVINOR.Utilities;
using Plugin.CurrentActivity;
using System;
using System.IO;

namespace LORVINOR.OSDepend.Android
{
    public static class ImageUtilities
    {
        /// <summary>
        /// EXIF orientation values; the code rotates 6 by 90 degrees and 8 by 270.
        /// </summary>
        const int Landscape = 6;
        const int FrontFacingCamera = 8;

        public static Bitmap FixImageOrientation(string imagePath)
        {
            var exifOrientation = GetExifOrientation(imagePath);
            var sourceBitmap = CreateBitmapFromPath(imagePath);

            return ResizeAndRotateIfNeeded(exifOrientation, sourceBitmap);
        }

        public static Bitmap FixImageOrientation(global::Android.Net.Uri uri)
        {
            var exifOrientation = GetExifOrientation(uri);
            var sourceBitmap = CreateBitmapFromUri(uri);

            return ResizeAndRotateIfNeeded(exifOrientation, sourceBitmap);
        }

        private static Bitmap ResizeAndRotateIfNeeded(int orientation, Bitmap sourceBitmap)
        {
            // Resizing happens before rotating, so the rotation works on the smaller bitmap.
            var resizedBitmap = ResizeBitmap(sourceBitmap, 1000);

            // Rotate the image back to straight.
            switch (orientation)
            {
                case Landscape:
                    resizedBitmap = RotateBitmap(resizedBitmap, 90);
                    break;
                case FrontFacingCamera:
                    resizedBitmap = RotateBitmap(resizedBitmap, 270);
                    break;
            }

            return resizedBitmap;
        }

        /// <summary>
        /// PostRotate turns clockwise by angle degrees. At 90 or 270 degrees the width and height
        /// of the result are swapped.
        /// </summary>
        static Bitmap RotateBitmap(Bitmap source, float angle)
        {
            var matrix = new Matrix();
            matrix.PostRotate(angle);

            return Bitmap.CreateBitmap(source, 0, 0, source.Width, source.Height, matrix, true);
        }

        static Bitmap ResizeBitmap(Bitmap image, int maxSize)
        {
            var width = image.Width;
            var height = image.Height;

            // Landscape fixes the width at maxSize, and anything else fixes the height. For
            // example, 3000x2000 gives a ratio of 1.5 and becomes 1000x666, and 2000x3000 becomes
            // 666x1000. Smaller images are scaled up too, so 500x400 becomes 1000x800.
            var ratio = (float)width / (float)height;

            if (ratio > 1)
            {
                width = maxSize;
                height = (int)(width / ratio);
            }
            else
            {
                height = maxSize;
                width = (int)(height * ratio);
            }

            return Bitmap.CreateScaledBitmap(image, width, height, true);
        }

        static Bitmap CreateBitmapFromPath(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);

            BitmapFactory.Options optionsX = new BitmapFactory.Options();
            // With InJustDecodeBounds set, the first decode only fills OutWidth and OutHeight and
            // allocates no pixels.
            optionsX.InJustDecodeBounds = true;
            BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, optionsX);

            optionsX.InSampleSize = CalculateInSampleSize(optionsX, 2000, 2000);

            optionsX.InJustDecodeBounds = false;

            return BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, optionsX);
        }

        static Bitmap CreateBitmapFromUri(global::Android.Net.Uri uri)
        {
            // The bounds pass uses up this stream, so a second stream is opened for the real
            // decode.
            using (var stream = CrossCurrentActivity.Current.Activity.ContentResolver.OpenInputStream(uri))
            {
                BitmapFactory.Options options = new BitmapFactory.Options();
                options.InJustDecodeBounds = true;
                BitmapFactory.DecodeStream(stream, null, options);

                options.InSampleSize = CalculateInSampleSize(options, 2000, 2000);

                options.InJustDecodeBounds = false;

                using (var openInputStream = CrossCurrentActivity.Current.Activity.ContentResolver.OpenInputStream(uri))
                {
                    return BitmapFactory.DecodeStream(openInputStream, null, options);
                }
            }
        }

        /// <summary>
        /// Returns a power of two and leaves the options unchanged.
        /// </summary>
        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of image
            var height = options.OutHeight;
            var width = options.OutWidth;
            var inSampleSize = 1;

            // For example, an 8000x6000 image has halves of 4000 and 3000. Both stay above 2000 at
            // a size of 1, so the size becomes 2. At 2 the height half is 1500, so the loop stops
            // and the image decodes at 4000x3000. A 4000x3000 image stays at 1.
            if (height > reqHeight || width > reqWidth)
            {
                var halfHeight = height / 2;
                var halfWidth = width / 2;

                // Calculate the largest inSampleSize value that is a power of 2 and keeps both
                // height and width larger than the requested height and width.
                while ((halfHeight / inSampleSize) > reqHeight
                        && (halfWidth / inSampleSize) > reqWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return inSampleSize;
        }

        private static int GetExifOrientation(global::Android.Net.Uri uri)
        {
            var orientation = 0;

            ExifInterface exifReader = null;

            using (Stream inputStream = CrossCurrentActivity.Current.Activity.ContentResolver.OpenInputStream(uri))
            {
                // ExifInterface can read from a stream only from API 24 (N). On earlier versions
                // the orientation stays 0 and no rotation happens.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    // try querying exif as usual
                    try
                    {
                        exifReader = new ExifInterface(inputStream);

                    }
                    catch (Exception ex)
                    {
                        // A failure here is only logged, and the image is then treated as
                        // unrotated.
                        Logger.Current.Error(ex, "Error when attempting to create ExifInterface in ImageOrientationUtilities");
                    }
                }
            }

            if (exifReader != null)
            {
                // A missing tag gives Undefined, which matches neither rotation case.
                orientation = exifReader.GetAttributeInt(ExifInterface.TagOrientation, (int)global::Android.Media.Orientation.Undefined);
            }

            return orientation;
        }

        static int GetExifOrientation(string imagePath)
        {
            var orientation = 0;

            // Unlike the URI overload, errors from the path constructor are not caught here.
            ExifInterface exifReader = new ExifInterface(imagePath);

            if (exifReader != null)
            {
                orientation = exifReader.GetAttributeInt(ExifInterface.TagOrientation, (int)global::Android.Media.Orientation.Undefined);
            }

            return orientation;
        }
    }
}
