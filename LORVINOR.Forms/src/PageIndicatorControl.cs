/*
 * Draws a horizontal row of dots on a SkiaSharp canvas, one per page, with the selected dot in its
 * own color. The count, selected index, radius and both colors are bindable properties. Every
 * property setter calls OnPropertyChanged, which is overridden to invalidate the surface, so the
 * next paint picks up the change. OnPaintSurface converts the radius from dp to pixels, then lays
 * the dots out centered on the canvas.
 */
using System.Runtime.CompilerServices;
using LORVINOR.Utilities;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class PageIndicatorControl : SKCanvasView
    {
         public static readonly BindableProperty SelectedIndicatorProperty =
            BindableProperty.CreateAttached("SelectedIndicator", typeof(int), typeof(CircleProgressBar), 1,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty IndicatorCountProperty =
            BindableProperty.CreateAttached("IndicatorCount", typeof(int), typeof(CircleProgressBar), 1,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty IndicatorRadiusProperty =
            BindableProperty.CreateAttached("IndicatorRadius", typeof(float), typeof(CircleProgressBar), (float)5,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty SelectedColorProperty =
            BindableProperty.CreateAttached("SelectedColor", typeof(Color), typeof(CircleProgressBar), new SKColor(255, 255, 255).ToFormsColor(),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty UnselectedColorProperty =
            BindableProperty.CreateAttached("UnselectedColor", typeof(Color), typeof(CircleProgressBar), new SKColor(255, 255, 255, 128).ToFormsColor(),
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Compared with a zero-based loop index, so the default of 1 selects the second dot, and a
        /// value outside 0 to IndicatorCount-1 highlights none.
        /// </summary>
        public int SelectedIndicator
        {
            get { return (int)GetValue(SelectedIndicatorProperty); }
            set
            {
                SetValue(SelectedIndicatorProperty, value);
                OnPropertyChanged();
            }
        }

        public int IndicatorCount
        {
            get { return (int)GetValue(IndicatorCountProperty); }
            set
            {
                SetValue(IndicatorCountProperty, value);
                OnPropertyChanged();
            }
        }

        //Represents a radius in Xamarin.Forms dp units
        public float IndicatorRadius
        {
            get { return (float)GetValue(IndicatorRadiusProperty); }
            set
            {
                SetValue(IndicatorRadiusProperty, value);
                OnPropertyChanged();
            }
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set
            {
                SetValue(SelectedColorProperty, value);
                OnPropertyChanged();
            }
        }
        
        SKColor SelectedColorSK
        {
            get
            {
                return SelectedColor.ToSKColor();
            }
        }

        public Color UnselectedColor
        {
            get { return (Color)GetValue(UnselectedColorProperty); }
            set
            {
                SetValue(UnselectedColorProperty, value);
                OnPropertyChanged();
            }
        }

        SKColor UnselectedColorSK
        {
            get
            {
                return UnselectedColor.ToSKColor();
            }
        }

        /// <summary>
        /// Every property change routed through here, including ones raised by the base class,
        /// schedules a repaint.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            InvalidateSurface();
        }

        /// <summary>
        /// The canvas is drawn in device pixels, so a 5 dp radius at a display density of 3 becomes
        /// 15 pixels.
        /// </summary>
        float DpToDots(float dps)
        {
            return (float)(dps * DeviceDisplay.MainDisplayInfo.Density);
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs args)
        {
            base.OnPaintSurface(args);

            var info = args.Info;
            var surface = args.Surface;
            var canvas = surface.Canvas;

            canvas.Clear();

            var radius = DpToDots(IndicatorRadius);
            var diameter = radius * 2;
            // Padding equals the diameter, so each dot takes a slot four radii wide.
            var padding = radius * 2;

            // For example, radius 15 px and 3 dots need (30 * 3) + (30 * 3) = 180 px.
            var totalRequiredWidthOfIndicators = diameter * IndicatorCount + (padding * IndicatorCount);



            // Starts at the left edge of the centered block, and adding one padding gives the
            // first dot's center. With MidX 540 and width 180, the centers land at 480, 540 and
            // 600, which is symmetric about the middle.
            float startPoint = info.Rect.MidX - totalRequiredWidthOfIndicators / 2;
            startPoint += padding;

            // When the row is wider than the canvas, this keeps the first dot fully visible on the
            // left, and the row then runs past the right edge.
            startPoint = startPoint < radius ? radius : startPoint;

            //Draw the indicator
            for (int i = 0; i < IndicatorCount; i++)
            {
                // A new paint is created and disposed for each dot.
                using (var paint = new SKPaint())
                {
                    paint.Style = SKPaintStyle.Fill;
                    paint.StrokeWidth = 0.0f;
                    if (i != SelectedIndicator)
                    {
                        paint.Color = UnselectedColorSK;
                    }
                    else
                    {
                        paint.Color = SelectedColorSK;
                    }
                    canvas.DrawCircle(new SKPoint(startPoint, info.Rect.MidY), radius, paint);
                    paint.Color = SKColors.Green;

                    startPoint += diameter + padding;
                }
            }

            //Force center
            using (var paint = new SKPaint())
            {
                paint.Color = SKColors.Transparent;
                canvas.DrawRect(info.Rect.Left, info.Rect.Top, info.Rect.Width + radius, info.Rect.Height, paint);
            }
        }
    }
}
