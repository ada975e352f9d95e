/*
 * Sizes a CachedImage so that its height follows its width at the loaded image's own aspect ratio.
 * The ratio is learned when loading succeeds, and each later size change recomputes HeightRequest
 * from the current width.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ResizeImageKeepingRatioBehavior: Behavior<CachedImage>
    {
        // Image aspect Width / Height
        double originalAspectRatio = 0;
        
        protected override void OnAttachedTo(CachedImage newView)
        {
            base.OnAttachedTo(newView);
            newView.Success += OnImageLoadingSuccess;
            newView.SizeChanged += OnSizeChanged;
        }

        void OnSizeChanged(object sender, System.EventArgs e)
        {
            // Zero means no image has loaded yet, so there is no ratio to apply.
            if (originalAspectRatio != 0)
            {
                UpdateElementSize(sender);
            }
        }
        
        void UpdateElementSize(object sender)
        {
            if (sender is CachedImage cachedImage)
            {
                // Skips the update while the view has no size or when its shape already matches,
                // so setting the height does not trigger endless resizes. Example: a 400x200 image
                // gives a ratio of 2, and at width 300 HeightRequest becomes 150.
                if (cachedImage.Width > 0 && cachedImage.Height > 0 && ((cachedImage.Width / cachedImage.Height) != originalAspectRatio))
                {
                    // When the handler runs off the main thread, the layout change is posted to
                    // the main thread.
                    if (Device.PlatformServices.IsInvokeRequired)
                    {
                        Device.PlatformServices.BeginInvokeOnMainThread(() =>
                        {
                            cachedImage.HeightRequest = cachedImage.Width / originalAspectRatio;
                        });
                    }
                    else
                    {
                        cachedImage.HeightRequest = cachedImage.Width / originalAspectRatio;
                    }
                }
            }
        }
        
        void OnImageLoadingSuccess(object sender, FFImageLoading.Forms.CachedImageEvents.SuccessEventArgs e)
        {
            // The cast to double keeps the ratio from being truncated: 3 by 2 gives 1.5, not 1.
            originalAspectRatio = (double)e.ImageInformation.OriginalWidth / e.ImageInformation.OriginalHeight;

            UpdateElementSize(sender);
        }
        
        protected override void OnDetachingFrom(CachedImage oldView)
        {
            oldView.Success -= OnImageLoadingSuccess;
            
            // needed to prevent memory leaks
            oldView.SizeChanged -= OnSizeChanged;

            base.OnDetachingFrom(oldView);
        }
    }
}
