/*
 * Supplies Android-native UI pieces to the shared Forms code: a full-screen overlay dialog that
 * hosts a ContentPage, an animation-enabled check, and camera and photo-library pickers. The
 * overlay keeps one dialog and its native view in fields; showing always queues a hide first, and
 * both do their work on the main thread. The pickers start an activity with StartActivityForResult
 * and return the task of a static TaskCompletionSource. The matching static OnResult overload
 * later completes that task with a result, null or an exception. A picker call must therefore come
 * before its OnResult, and each new call replaces the pending source. Bitmap helpers rotate,
 * resize or shrink images by a pixel budget.
 */
using System;
using System.IO;
using AndroidX.Core.Content;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.IO;
using Plugin.CurrentActivity;
using LORVINOR.Android;
using LORVINOR.Core;
using LORVINOR.Forms;
using Settings = Android.Provider.Settings;
using LORVINOR.OSDepend.Android;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace LORVINOR.OSDepend.Android
{
    public class NativeUIServiceAndroid : INativeUIService
    {
        private global::Android.Views.View nativeView;
        private Dialog dialog;

        public const int Landscape = 6;
        public const int FrontFacingCamera = 8;

        public static readonly int OpenCameraId = 2000;
        public static readonly int PickImageId = 1000;
        /// <summary>
        /// -1 means no limit; written by ShowPhotoLibraryUI and read later by the static OnResult,
        /// so every picker request shares this one value.
        /// </summary>
        static double maxImageMB = -1;
        private object globalOverlayLock = new object();
        public const string FileName = "profilepic.png";
        /// <summary>
        /// Static so the static OnResult overloads, which have no instance, can reach the file and
        /// sources set up by the picker calls.
        /// </summary>
        private static Java.IO.File imageFile;
        private static System.Threading.Tasks.TaskCompletionSource<CameraResult> cameraTaskCompletionSource;
        private static System.Threading.Tasks.TaskCompletionSource<MemoryStream> photoLibraryTaskCompletionSource;

        /// <summary>
        /// Reads AnimatorDurationScale with 1.0 as the default when unset; a scale of 0 turns
        /// animations off, and any value above 0 counts as enabled.
        /// </summary>
        public bool AreAnimationsEnabled
        {
            get
            {
                // Energy saver wins over the system setting.
                if (Battery.EnergySaverStatus == EnergySaverStatus.On)
                {
                    return false;
                }

                // Check if developer settings have animations off
                return Settings.Global.GetFloat(global::Android.App.Application.Context.ContentResolver, Settings.Global.AnimatorDurationScale, 1.0f) > 0f;
            }
        }

        public void ShowGlobalOverlay(ContentPage overlayPage)
        {
            // Hide queues its teardown before this show is queued, so any existing dialog and view
            // are dismissed and disposed before the fields are reused.
            HideGlobalOverlay();

            // The lock only covers queuing the action; the work itself runs later on the main
            // thread, outside the lock.
            lock (globalOverlayLock)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (overlayPage != null)
                    {
                        // Set parent of page to core main page
                        overlayPage.Parent = LORVINOR.Forms.App.Current.GetMainPage<Xamarin.Forms.Page>();

                        IWindowManager window = global::Android.App.Application.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
                        DisplayMetrics metrics = new DisplayMetrics();
                        window.DefaultDisplay.GetMetrics(metrics);

                        // Converts pixels to density-independent units for Forms layout: 1080×2340
                        // pixels at density 2.625 gives about 411×891.
                        float height = metrics.HeightPixels / metrics.Density;
                        float width = metrics.WidthPixels / metrics.Density;

                        overlayPage.Layout(new Xamarin.Forms.Rectangle(0, 0, width, height));

                        // Generate renderer for page.
                        IVisualElementRenderer renderer = Xamarin.Forms.Platform.Android.Platform.GetRenderer(overlayPage);
                        // Reuses a renderer already attached to the page and only creates and
                        // attaches one when none exists.
                        if (renderer == null)
                        {
                            renderer = Xamarin.Forms.Platform.Android.Platform.CreateRendererWithContext(overlayPage, CrossCurrentActivity.Current.AppContext);
                            Xamarin.Forms.Platform.Android.Platform.SetRenderer(overlayPage, renderer);
                        }
                        nativeView = renderer.View;

                        var activity = CrossCurrentActivity.Current.Activity;

                        // And finally create and show a dialog
                        dialog = new Dialog(activity);
                        dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
                        // Not cancelable, so the back key does not close it; only
                        // HideGlobalOverlay removes it.
                        dialog.SetCancelable(false);
                        dialog.SetContentView(nativeView);

                        var dialogWindow = dialog.Window;
                        dialogWindow.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                        // No dimming and a transparent window background, so the page's own
                        // background decides what shows through.
                        dialogWindow.ClearFlags(WindowManagerFlags.DimBehind);
                        dialogWindow.SetBackgroundDrawable(new ColorDrawable(global::Android.Graphics.Color.Transparent));

                        // Skips showing a window for an activity that is already closing; the
                        // dialog still stays in the field for the next hide.
                        if (!activity.IsFinishing)
                        {
                            dialog.Show();
                        }
                    }
                });
            }
        }
        public void HideGlobalOverlay()
        {
            lock (globalOverlayLock)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Nulling both fields afterwards makes a repeated hide do nothing.
                    if (dialog != null)
                    {
                        dialog.Dismiss();
                        dialog.Dispose();
                    }

                    if (nativeView != null)
                    {
                        nativeView.Dispose();
                    }

                    nativeView = null;
                    dialog = null;
                });
            }
        }

        public System.Threading.Tasks.Task<CameraResult> ShowCameraUI()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);

            // App-specific external Pictures folder with a profilephotos subfolder, created on
            // first use.
            Java.IO.File file = new Java.IO.File(CrossCurrentActivity.Current.AppContext.GetExternalFilesDir(global::Android.OS.Environment.DirectoryPictures).AbsolutePath, "profilephotos");
            if (!file.Exists())
            {
                file.Mkdirs();
            }

            // Same name on every call, so a new capture overwrites the previous one.
            imageFile = new Java.IO.File(file, FileName);

            var activity = CrossCurrentActivity.Current.Activity;
            var context = CrossCurrentActivity.Current.AppContext;

            // If no app can handle the capture intent, nothing is started, and the returned task
            // completes only when OnResult is called.
            if (intent.ResolveActivity(context.PackageManager) != null)
            {
                // The authority must match a FileProvider declared with package name plus
                // ".provider", or GetUriForFile throws.
                intent.PutExtra(MediaStore.ExtraOutput, FileProvider.GetUriForFile(context, context.ApplicationContext.PackageName + ".provider", imageFile));
                activity.StartActivityForResult(intent, OpenCameraId);
            }

            // Created after the activity is started, replacing any earlier source.
            cameraTaskCompletionSource = new System.Threading.Tasks.TaskCompletionSource<CameraResult>();
            return cameraTaskCompletionSource.Task;
        }

        public static void OnResult(Result resultCode)
        {
            try
            {
                // Cancel yields null, any other non-Ok code faults the task, and only Ok goes on
                // to read the saved file.
                if (resultCode == Result.Canceled)
                {
                    cameraTaskCompletionSource.TrySetResult(null);
                    return;
                }
                else if (resultCode != Result.Ok)
                {
                    cameraTaskCompletionSource.TrySetException(new Exception("Unexpected error"));
                    return;
                }

                // Reads back the file the camera wrote and corrects its orientation.
                Bitmap bitmap = ImageUtilities.FixImageOrientation(imageFile.Path);

                CameraResult photo;
                using (MemoryStream stream = new MemoryStream())
                {
                    // PNG is lossless, so the quality argument of 100 has no effect.
                    bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                    photo = new CameraResult
                    {
                        Bytes = stream.ToArray(),
                        FilePath = imageFile.Path
                    };
                }

                cameraTaskCompletionSource.TrySetResult(photo);
            }
            catch (Exception e)
            {
                Logger.Current.Error(e);
                Analytics.Current.TrackException(e);
                // Any failure, including in the branches above, is logged and turned into a null
                // result.
                cameraTaskCompletionSource?.TrySetResult(null);
            }
        }

        public static Bitmap RotateBitmap(Bitmap source, float angle)
        {
            var matrix = new Matrix();
            matrix.PostRotate(angle);
            // The filter flag smooths the rotated pixels.
            return Bitmap.CreateBitmap(source, 0, 0, source.Width, source.Height, matrix, true);
        }

        public static Bitmap ResizeBitmap(Bitmap image, int maxSize)
        {
            var width = image.Width;
            var height = image.Height;

            // For a 4000×3000 image with maxSize 1000, ratio is about 1.333, giving 1000×750; a
            // 3000×4000 image takes the else branch and gives 750×1000.
            var ratio = (float)width / (float)height;

            // Square images take the else branch and become maxSize×maxSize; smaller images are
            // enlarged.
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

        public System.Threading.Tasks.Task<MemoryStream> ShowPhotoLibraryUI(double maxMB = -1)
        {
            // Stored statically for OnResult, which applies it after the picker returns.
            maxImageMB = maxMB;
            var imageIntent = new Intent();
            imageIntent.SetType("image/*");
            imageIntent.SetAction(Intent.ActionGetContent);

            var activity = CrossCurrentActivity.Current.Activity;
            var context = CrossCurrentActivity.Current.AppContext;

            activity.StartActivityForResult(
                Intent.CreateChooser(imageIntent, "Select Picture"), PickImageId);

            // Created after the chooser is launched, replacing any earlier source.
            photoLibraryTaskCompletionSource = new System.Threading.Tasks.TaskCompletionSource<MemoryStream>();
            return photoLibraryTaskCompletionSource.Task;
        }

        public static void OnResult(int requestCode, Result resultCode, Intent intent)
        {
            try
            {
                // Other request codes are ignored and leave the pending task untouched.
                if (requestCode == PickImageId)
                {
                    if (resultCode == Result.Ok && intent != null)
                    {
                        var selectedImageUri = intent.Data;

                        var realImage = ImageUtilities.FixImageOrientation(selectedImageUri);
                        // With the default -1, ScaleDown returns the image unchanged.
                        var scaledImage = ScaleDown(realImage, (float)maxImageMB);

                        using (MemoryStream stream = new MemoryStream())
                        {
                            // Encoded as JPEG, unlike the camera path, which uses PNG.
                            scaledImage.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                            photoLibraryTaskCompletionSource.TrySetResult(stream);
                        }
                    }
                    else
                    {
                        photoLibraryTaskCompletionSource.TrySetResult(null);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Current.Error(e);
                Analytics.Current.TrackException(e);
                photoLibraryTaskCompletionSource?.TrySetResult(null);
            }
        }

        public static Bitmap ScaleDown(Bitmap realImage, float maxImageSize)
        {
            // The budget is a pixel count, maxImageSize × 1,048,576, not a byte size; zero or
            // negative budgets return the original bitmap.
            if (maxImageSize > 0)
            {
                double width = realImage.Width;
                double height = realImage.Height;
                double compression = 1;
                double step = 1 / Math.Sqrt(2);


                double size = width * height;

                // Each pass shrinks both sides by 1/√2, roughly halving the pixels. With 4000×3000
                // (12,000,000 pixels) and a budget of 2 (2,097,152): 2828×2121, then 2000×1500,
                // then 1414×1060 (1,498,840), which stops.
                while (size >= maxImageSize * 1048576)
                {
                    compression *= step;
                    width = realImage.Width * compression;
                    height = realImage.Height * compression;

                    // Sizes are truncated to whole pixels before the product is checked, matching
                    // the bitmap that CreateScaledBitmap will produce.
                    size = (((int)width) * ((int)height));
                }

                return Bitmap.CreateScaledBitmap(realImage, (int)width, (int)height, true);
            }
            return realImage;
        }

        public void UpdateLayout(VisualElement element)
        {
            // An element with no renderer yet gives null, and the call does nothing.
            var layout = Xamarin.Forms.Platform.Android.Platform.GetRenderer(element);
            layout?.UpdateLayout();
        }
    }
}
