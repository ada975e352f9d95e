/*
 * Draws a named bitmap embedded in the assembly onto a Skia canvas, tinted with one color so only
 * the image's alpha shape remains. Setting the source, aspect or color raises a property change,
 * and OnPropertyChanged turns that into InvalidateSurface. The next OnPaintSurface then loads the
 * bitmap through LoadBitmapResource, sizes a destination rectangle by Aspect and draws the bitmap
 * through a blend-mode color filter. The bitmap is decoded again on every paint rather than kept
 * between paints.
 */
using System;
using System.IO;
using System.Reflection;
using LORVINOR.Forms.Resources;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Extensions = SkiaSharp.Views.Forms.Extensions;

namespace LORVINOR.Forms
{
    public class FilteredImage : SKCanvasView
    {

        /// <summary>
        /// Selects how OnPaintSurface maps the bitmap into the surface's pixel rectangle.
        /// </summary>
        public enum FilteredImageAspect
        {
            AspectFill,
            AspectFit,
            Fill
        }

        /// <summary>
        /// Defaults to an empty string; the value is a resource name resolved by
        /// LoadBitmapResource, not a file path.
        /// </summary>
        public static readonly BindableProperty FilteredImageSourceProperty =
            BindableProperty.CreateAttached("FilteredImageSource", typeof(string), typeof(FilteredImage),
                string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty AspectProperty =
            BindableProperty.CreateAttached("Aspect", typeof(FilteredImageAspect),
                                     typeof(FilteredImage), FilteredImageAspect.AspectFit, BindingMode.TwoWay);

        SKColor FilterColorSK => FilterColor.ToSKColor();

        public static readonly BindableProperty FilterColorProperty =
            BindableProperty.CreateAttached("FilterColor", typeof(Xamarin.Forms.Color), typeof(FilteredImage),
                ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.Global_Colors_PFPurple), BindingMode.TwoWay);

        public Xamarin.Forms.Color FilterColor
        {
            get => (Xamarin.Forms.Color)GetValue(FilterColorProperty);
            set
            {
                SetValue(FilterColorProperty, value);
                OnPropertyChanged(nameof(FilterColor));
            }
        }

        public string FilteredImageSource
        {
            get => (string)GetValue(FilteredImageSourceProperty);
            set => SetValue(FilteredImageSourceProperty, value);
        }

        public FilteredImageAspect Aspect
        {
            get => (FilteredImageAspect)GetValue(AspectProperty);
            set
            {
                SetValue(AspectProperty, value);
                OnPropertyChanged(nameof(Aspect));
            }
        }

        /// <summary>
        /// Only these three names schedule a repaint; SetValue on a bindable property reports the
        /// change under its registered name, so the source setter needs no explicit call.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(FilteredImageSource) || propertyName == nameof(Aspect) ||
                propertyName == nameof(FilterColor))
            {
                InvalidateSurface();
            }
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs args)
        {
            base.OnPaintSurface(args);

            SKImageInfo info = args.Info;
            SKCanvas canvas = args.Surface.Canvas;

            // Clearing before loading means a missing or undecodable resource leaves the view
            // blank instead of showing the previous image.
            canvas.Clear();

            SKBitmap image = LoadBitmapResource(FilteredImageSource);
            if (image == default)
            {
                return;
            }
            SKRect imageRect = new SKRect();

            switch (Aspect)
            {
                case FilteredImageAspect.AspectFit:
                    // For a 200x100 surface and a 50x50 bitmap, AspectFit yields a centered
                    // 100x100 rectangle, while AspectFill yields a 200x200 rectangle that
                    // overflows and is cropped vertically.
                    imageRect = info.Rect.AspectFit(new SKSizeI(image.Width, image.Height));
                    break;
                case FilteredImageAspect.AspectFill:
                    imageRect = info.Rect.AspectFill(new SKSizeI(image.Width, image.Height));
                    break;
                case FilteredImageAspect.Fill:
                    // Stretches to the whole surface, ignoring the bitmap's proportions.
                    imageRect = new SKRect(info.Rect.Left, info.Rect.Top, info.Rect.Right, info.Rect.Bottom);
                    break;
            }

            using (SKPaint paint = new SKPaint())
            {
                // With SrcIn, each pixel takes the filter color scaled by the bitmap's alpha, so
                // the original colors are discarded.
                paint.ColorFilter = SKColorFilter.CreateBlendMode(FilterColorSK, SKBlendMode.SrcIn);
                canvas.DrawBitmap(image, imageRect, paint);
            }
        }

        /// <summary>
        /// Returns null if no manifest resource matches the id or if reading or decoding throws;
        /// callers treat null as nothing to draw.
        /// </summary>
        public static SKBitmap LoadBitmapResource(string name)
        {
            string imageResouceIdLocalizationKey = LORVINOR.Forms.Resources.Strings.ImageResourceIdLocalizationPrefix;

            string imageResouceId = ImageResourceExtension.GetLocalResourceId(name);

            Stream stream = null;
            try
            {
                // Only resources embedded in the assembly containing this class are searched.
                stream = Assembly.GetExecutingAssembly()
                    .GetManifestResourceStream(imageResouceId);

                if (stream != null)
                {
                    return SKBitmap.Decode(stream);
                }
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }

                stream?.Dispose();
            }

            return null;
        }

    }
}
