/*
 * Draws a filled rounded rectangle, painted with a linear gradient, on a SkiaSharp canvas, with
 * optional blur and alpha. Each bindable property backs a property whose setter raises
 * OnPropertyChanged, which the override turns into InvalidateSurface, so any change schedules a
 * repaint. OnPaintSurface then reads all current values to build the shader, applies blur and
 * corner rounding, and draws. GradientColors, when set, replaces the start and end colours and
 * turns off custom stops.
 */
using Xamarin.Forms;
using SkiaSharp.Views.Forms;
using SkiaSharp;
using Xamarin.Essentials;
using System.Runtime.CompilerServices;

namespace LORVINOR.Forms
{
    public class GradientBox : SKCanvasView
    {
        /// <summary>
        /// The default start colour comes from a shared resource, read once when the type's static
        /// fields initialize.
        /// </summary>
        public static readonly BindableProperty StartColorProperty =
            BindableProperty.CreateAttached("StartColor", typeof(Color), typeof(GradientBox),ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple));
        /// <summary>
        /// The start and end stops are used only when ColorPosEnabled is true and GradientColors is
        /// null; they are fractions along the gradient line and default to 0 and 1.
        /// </summary>
        public static readonly BindableProperty StartColorPosProperty =
            BindableProperty.CreateAttached("StartColorPos", typeof(float), typeof(GradientBox),0f);
        public static readonly BindableProperty EndColorProperty =
            BindableProperty.CreateAttached("EndColor", typeof(Color), typeof(GradientBox), ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple));
        public static readonly BindableProperty EndColorPosProperty =
            BindableProperty.CreateAttached("EndColorPos", typeof(float), typeof(GradientBox), 1f);
        public static readonly BindableProperty ColorPosEnabledProperty =
            BindableProperty.CreateAttached("ColorPosEnabled", typeof(bool), typeof(GradientBox), false);
        public static readonly BindableProperty OrientationProperty =
            BindableProperty.CreateAttached("Orientation", typeof(GradientOrientation), typeof(GradientBox), GradientOrientation.Vertical);
        public static readonly BindableProperty RoundedCornerTypeProperty =
            BindableProperty.CreateAttached("RoundedCornerType", typeof(RoundedCornerTypes), typeof(GradientBox), RoundedCornerTypes.All);
        public static readonly BindableProperty RoundedCornerRadiusProperty =
            BindableProperty.CreateAttached("RoundedCornerRadius", typeof(double), typeof(GradientBox),0d);
        /// <summary>
        /// Alpha factors from 0 to 1, applied only when UseAlpha is true; they replace the colour's
        /// own alpha rather than multiplying it.
        /// </summary>
        public static readonly BindableProperty StartColorAlphaProperty =
            BindableProperty.CreateAttached("StartColorAlpha", typeof(double), typeof(GradientBox), 1d);
        public static readonly BindableProperty EndColorAlphaProperty =
            BindableProperty.CreateAttached("EndColorAlpha", typeof(double), typeof(GradientBox), 1d);
        public static readonly BindableProperty UseAlphaProperty =
            BindableProperty.CreateAttached("UseAlpha", typeof(bool), typeof(GradientBox), false);
        /// <summary>
        /// The blur radius is in device-independent units; it is converted to pixels and also
        /// shrinks the drawn rectangle on every side.
        /// </summary>
        public static readonly BindableProperty BlurRadiusProperty =
            BindableProperty.CreateAttached("BlurRadius", typeof(double), typeof(GradientBox), 0d);

        public double BlurRadius
        {
            get { return (double)GetValue(BlurRadiusProperty); }
            set { SetValue(BlurRadiusProperty, value); OnPropertyChanged(); }
        }

        public bool UseAlpha
        {
            get { return (bool)GetValue(UseAlphaProperty); }
            set { SetValue(UseAlphaProperty, value); OnPropertyChanged(); }
        }
        public double StartColorAlpha
        {
            get { return (double)GetValue(StartColorAlphaProperty); }
            set { SetValue(StartColorAlphaProperty, value);OnPropertyChanged(); }
        }
        public double EndColorAlpha
        {
            get { return (double)GetValue(EndColorAlphaProperty); }
            set { SetValue(EndColorAlphaProperty, value);OnPropertyChanged(); }
        }
        public enum RoundedCornerTypes
        {
            /// <summary>
            /// All rounds every corner; Bottom keeps only the bottom two rounded by painting over
            /// the top half.
            /// </summary>
            All, Bottom
        }
        public RoundedCornerTypes RoundedCornerType
        {
            get { return (RoundedCornerTypes)GetValue(RoundedCornerTypeProperty); }
            set { SetValue(RoundedCornerTypeProperty, value); OnPropertyChanged(); }
        }
        public double RoundedCornerRadius
        {
            get { return (double)GetValue(RoundedCornerRadiusProperty); }
            set { SetValue(RoundedCornerRadiusProperty, value);OnPropertyChanged(); }
        }
        public enum GradientOrientation
        {
            Horizontal, Vertical
        }
        public GradientOrientation Orientation
        {
            get { return (GradientOrientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value);OnPropertyChanged(); }
        }

        /// <summary>
        /// Converts the Forms colour to Skia on every read; the alpha factors can override its
        /// alpha when painting.
        /// </summary>
        SKColor StartColorSK => StartColor.ToSKColor();
        public Color StartColor
        {
            get { return (Color)GetValue(StartColorProperty); }
            set { SetValue(StartColorProperty, value);OnPropertyChanged(); }
        }
        public float StartColorPos
        {
            get { return (float)GetValue(StartColorPosProperty); }
            set { SetValue(StartColorPosProperty, value);OnPropertyChanged(); }
        }
        SKColor EndColorSK => EndColor.ToSKColor();
        public Color EndColor
        {
            get { return (Color)GetValue(EndColorProperty); }
            set { SetValue(EndColorProperty, value); OnPropertyChanged(); }
        }
        public float EndColorPos
        {
            get { return (float)GetValue(EndColorPosProperty); }
            set { SetValue(EndColorPosProperty, value);OnPropertyChanged(); }
        }
        /// <summary>
        /// A plain field, not a bindable property, so a binding cannot target it; its setter still
        /// triggers a repaint.
        /// </summary>
        SKColor[] gradientColors;
        /// <summary>
        /// When set, the gradient runs through these colours, evenly spaced, instead of StartColor
        /// and EndColor.
        /// </summary>
        public SKColor[] GradientColors
        {
            get { return gradientColors; }
            set { gradientColors = value; OnPropertyChanged(); }
        }
        public bool ColorPosEnabled
        {
            get { return (bool)GetValue(ColorPosEnabledProperty); }
            set { SetValue(ColorPosEnabledProperty, value);OnPropertyChanged(); }
        }
        /// <summary>
        /// Converts dp to pixels with the main display density; for example, 10 dp at density 2.0
        /// gives 20 pixels.
        /// </summary>
        static float DpToDots(float dps)
            => (float)(dps * DeviceDisplay.MainDisplayInfo.Density);

        /// <summary>
        /// Every setter here calls this, so each property change queues a repaint of the Skia
        /// surface.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            InvalidateSurface();
        }
        protected override void OnPaintSurface(SKPaintSurfaceEventArgs args)
        {
            base.OnPaintSurface(args);
            var info = args.Info;
            var canvas = args.Surface.Canvas;
            // Clears to transparent so the corners and blurred edges keep no pixels from the
            // previous paint.
            canvas.Clear();
            float[] colorPositions = null;
            // Custom stops pair only with the two-colour array; when GradientColors is set, null
            // positions space its colours evenly.
            if (ColorPosEnabled && GradientColors == null)
            {
                colorPositions = new[] { StartColorPos, EndColorPos };
            }
            // For example, StartColorAlpha 0.5 gives 255 × 0.5 = 127.5, which the byte cast
            // truncates to 127.
            var startColor = UseAlpha ? StartColorSK.WithAlpha((byte)(0xFF * StartColorAlpha)) : StartColorSK;
            var endColor = UseAlpha ? EndColorSK.WithAlpha((byte)(0xFF * EndColorAlpha)) : EndColorSK;
            using (var paint = new SKPaint())
            {
                // The gradient line spans the full canvas, not the blur-inset rectangle; Mirror
                // tiling reflects the colours beyond the line's ends.
                if (Orientation == GradientOrientation.Vertical)
                {
                    paint.Shader = SKShader.CreateLinearGradient(
                    new SKPoint(info.Rect.MidX, info.Rect.Top),
                    new SKPoint(info.Rect.MidX, info.Rect.Bottom),
                    GradientColors ?? new SKColor[] { startColor, endColor },
                    colorPositions, SKShaderTileMode.Mirror);
                }
                else
                {
                    
                    paint.Shader = SKShader.CreateLinearGradient(
                    new SKPoint(info.Rect.Left,info.Rect.MidY),
                    new SKPoint(info.Rect.Right,info.Rect.MidY),
                    GradientColors ?? new SKColor[] { startColor, endColor },
                    colorPositions, SKShaderTileMode.Mirror);
                }
                paint.Style = SKPaintStyle.Fill;
                paint.StrokeWidth = 0;
                var blurRadius = DpToDots((float)BlurRadius);

                // A zero or negative radius adds no mask filter.
                if (blurRadius > 0)
                {
                    paint.MaskFilter = SKMaskFilter.CreateBlur(SKBlurStyle.Normal, SKMaskFilter.ConvertRadiusToSigma(blurRadius));
                }
                // The inset keeps the blur spill inside the canvas; for example, a 200 × 100 pixel
                // canvas with 10 pixels of blur draws from (10,10) to (190,90).
                var rect = new SKRect(
                    info.Rect.Left + blurRadius,
                    info.Rect.Top + blurRadius,
                    info.Rect.Right - blurRadius,
                    info.Rect.Bottom - blurRadius);
                // The same radius is used on both axes, in pixels after density scaling.
                var radius = DpToDots((float)RoundedCornerRadius);
                canvas.DrawRoundRect(rect, radius, radius, paint);
                
                if (RoundedCornerType == RoundedCornerTypes.Bottom)
                {
                    // Covers the top half of the rounded rectangle with a square-cornered one
                    // drawn with the same paint and shader, so the gradient matches and only the
                    // bottom corners stay round.
                    var removeRect = new SKRect(
                        rect.Left,
                        rect.Top,
                        rect.Right,
                        rect.Top+rect.Height/2);
                    canvas.DrawRect(removeRect, paint);
                }
            }
        }

    }
}
