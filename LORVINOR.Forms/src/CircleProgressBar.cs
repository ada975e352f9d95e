/*
 * Draws a circular progress indicator on a SkiaSharp canvas, and animates a sweeping highlight
 * once the value reaches 1. Every bindable property setter ends in OnPropertyChanged, which
 * invalidates the surface, so any change leads to a new paint. The paint pass is where the
 * animation starts or stops. At Percentage of 1 or more it starts the stopwatch and a 100 ms
 * Device timer, and below 1 it stops them. OnTimerTick turns the stopwatch's elapsed time into
 * animationPercentage and requests repaints until the view leaves the screen. The three fields
 * animationPercentage, isAnimating and the stopwatch are the state shared between the timer and
 * the paint pass.
 */
using System;
using System.Runtime.CompilerServices;
using LORVINOR.Utilities;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class CircleProgressBar : SKCanvasView
    {
        public static readonly BindableProperty PercentageProperty = BindableProperty.CreateAttached(nameof(Percentage), typeof(double), typeof(CircleProgressBar), 0.98);
        public static readonly BindableProperty StartColorProperty = BindableProperty.CreateAttached(nameof(StartColor), typeof(Color), typeof(CircleProgressBar), ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_ProgressBarGradientStart));
        public static readonly BindableProperty EndColorProperty = BindableProperty.CreateAttached(nameof(EndColor), typeof(Color), typeof(CircleProgressBar), ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_ProgressBarGradientEnd));
        public static readonly BindableProperty BackgroundCircleColorProperty = BindableProperty.CreateAttached(nameof(BackgroundCircleColor), typeof(Color), typeof(CircleProgressBar), Color.Transparent);
        public static readonly BindableProperty OutlineColorProperty = BindableProperty.CreateAttached(nameof(OutlineColor), typeof(Color), typeof(CircleProgressBar), Color.FromRgba(1.0, 1.0, 1.0, 0.16));
        public static readonly BindableProperty OutlineStrokeProperty = BindableProperty.CreateAttached(nameof(OutlineStroke), typeof(float), typeof(CircleProgressBar), 0.06f);
        public static readonly BindableProperty GradientStrokeProperty = BindableProperty.CreateAttached(nameof(GradientStroke), typeof(float), typeof(CircleProgressBar), 0.03f);
        public static readonly BindableProperty HasGlowProperty = BindableProperty.CreateAttached(nameof(HasGlow), typeof(bool), typeof(CircleProgressBar), false);
        public static readonly BindableProperty DurationProperty = BindableProperty.CreateAttached(nameof(Duration), typeof(double), typeof(CircleProgressBar), 3000.0);

        /// <summary>
        /// Phase of the full-ring highlight in the range [0,1), written by OnTimerTick and read
        /// when the full ring is painted.
        /// </summary>
        private float animationPercentage;
        /// <summary>
        /// True while the Device timer is active; OnTimerTick returns this value, so clearing it
        /// ends the timer after its next tick.
        /// </summary>
        private bool isAnimating;

        public double Duration
        {
            get { return (double)GetValue(DurationProperty); }
            set
            {
                // Reads the old value before SetValue so that a change notification, and with it a
                // repaint, is raised only when NotEqualsWithPrecision reports a difference at 4.
                var previous = (double)GetValue(DurationProperty);
                SetValue(DurationProperty, value);

                if (value.NotEqualsWithPrecision(previous, 4))
                    OnPropertyChanged();
            }
        }

        public double Percentage
        {
            get { return (double)GetValue(PercentageProperty); }
            set
            {
                SetValue(PercentageProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Converted from the Xamarin.Forms colour on every access, so the shaders always use the
        /// current bindable value.
        /// </summary>
        private SKColor StartColorSK => StartColor.ToSKColor();

        public Color StartColor
        {
            get { return (Color)GetValue(StartColorProperty); }
            set
            {
                SetValue(StartColorProperty, value);
                OnPropertyChanged();
            }
        }

        private SKColor EndColorSK => EndColor.ToSKColor();

        public Color EndColor
        {
            get { return (Color)GetValue(EndColorProperty); }
            set
            {
                SetValue(EndColorProperty, value);
                OnPropertyChanged();
            }
        }

        private SKColor BackgroundColorSK => BackgroundCircleColor.ToSKColor();

        public Color BackgroundCircleColor
        {
            get { return (Color)GetValue(BackgroundCircleColorProperty); }
            set
            {
                SetValue(BackgroundCircleColorProperty, value);
                OnPropertyChanged();
            }
        }

        private SKColor OutlineColorSK => OutlineColor.ToSKColor();

        public Color OutlineColor
        {
            get { return (Color)GetValue(OutlineColorProperty); }
            set
            {
                SetValue(OutlineColorProperty, value);
                OnPropertyChanged();
            }
        }

        public float OutlineStroke
        {
            get { return (float)GetValue(OutlineStrokeProperty); }
            set
            {
                SetValue(OutlineStrokeProperty, value);
                OnPropertyChanged();
            }
        }

        public float GradientStroke
        {
            get { return (float)GetValue(GradientStrokeProperty); }
            set
            {
                SetValue(GradientStrokeProperty, value);
                OnPropertyChanged();
            }
        }

        public bool HasGlow
        {
            get { return (bool)GetValue(HasGlowProperty); }
            set
            {
                SetValue(HasGlowProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Runs for every property change, including those raised by the base view, and always
        /// invalidates the surface so the next paint reflects the new state.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            InvalidateSurface();
        }

        /// <summary>
        /// Stop pauses the stopwatch without resetting it, so a later Start resumes the highlight
        /// phase from where it left off.
        /// </summary>
        private System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();

        bool OnTimerTick()
        {
            var duration = Duration;
            // The elapsed time is taken modulo Duration to give a repeating phase: with Duration
            // 3000 and 4500 ms elapsed, 4500 % 3000 = 1500 and 1500 / 3000 = 0.5. A Duration of 0
            // gives NaN.
            animationPercentage = (float)(stopwatch.ElapsedMilliseconds % duration / duration);

            // Repaints only while IsOnScreen reports true; otherwise the timer and stopwatch are
            // shut down instead of drawing for a hidden view.
            if (this.IsOnScreen())
            {
                InvalidateSurface();
            }
            else
            {
                // The next paint pass restarts the timer when the view is drawn again.
                isAnimating = false;
                stopwatch.Stop();
            }

            // Device.StartTimer keeps repeating while this returns true, so a false value from
            // either branch ends the timer.
            return isAnimating;
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs args)
        {
            base.OnPaintSurface(args);
            var info = args.Info;
            var canvas = args.Surface.Canvas;

            canvas.Clear();

            // Uses the wider of the two strokes, halved, as the margin factor: with 0.06 and 0.03
            // this gives 0.03.
            var strokeBorder = OutlineStroke < GradientStroke ? GradientStroke : OutlineStroke;
            strokeBorder = strokeBorder / 2;

            // Works in pixels with the smaller canvas side. The size requests convert that back to
            // view units using the Width-to-pixel ratio; for example, a 300x200 px canvas at Width
            // 100 gives 200 * 100 / 300 ≈ 66.7 for both requests, keeping the view square.
            float diameter = info.Width < info.Height ? info.Width : info.Height;
            WidthRequest = diameter * Width / info.Width;
            HeightRequest = diameter * Width / info.Width;

            if (HasGlow)
            {
                // Reserves 30 px for the blurred glow before rectGlow is centred in the canvas.
                diameter -= 30;
            }

            var halfWidth = (info.Width - diameter) / 2;
            var halfHeight = (info.Height - diameter) / 2;

            var rectGlow = new SKRect(halfWidth, halfHeight, halfWidth + diameter, halfHeight + diameter);

            var radiusGlow = diameter / 2;

            if (HasGlow)
            {
                // With a glow the inset is applied twice, so the ring sits inside the glow area.
                diameter -= strokeBorder * diameter * 4;
            }

            // A stroke is centred on the oval edge, so half of it, strokeBorder * diameter, lies
            // outside rect; the inset of 2 * strokeBorder * diameter per side covers that. For
            // example, 200 - 0.03 * 200 * 4 = 176.
            diameter -= strokeBorder * diameter * 4;
            halfWidth = (info.Width - diameter) / 2;
            halfHeight = (info.Height - diameter) / 2;
            // Recentres the shrunken square in the canvas; the centre point is shared by the sweep
            // and radial shaders.
            var rect = new SKRect(halfWidth, halfHeight, halfWidth + diameter, halfHeight + diameter);
            var point = new SKPoint(rect.MidX, rect.MidY);

            if (HasGlow)
            {
                using (var paint = new SKPaint())
                {
                    // Radial fade from the glow colour to transparent over the pre-shrink radius,
                    // further softened by a blur derived from that same radius.
                    paint.Shader = SKShader.CreateRadialGradient(point,
                                                                 radiusGlow,
                                                                 new[]
                                                                 {
                                                                     new SKColor(175, 107, 191), SKColors.Transparent
                                                                 },
                                                                 null,
                                                                 SKShaderTileMode.Clamp);
                    paint.Style = SKPaintStyle.Fill;
                    paint.StrokeWidth = 0;

                    paint.MaskFilter = SKMaskFilter.CreateBlur(SKBlurStyle.Normal,
                                                               SKMaskFilter.ConvertRadiusToSigma(radiusGlow));

                    canvas.DrawOval(rectGlow, paint);
                }
            }

            // Skips the fill for a transparent background, which is the default.
            if (!BackgroundColorSK.Equals(SKColors.Transparent))
            {
                using (var paint = new SKPaint())
                {
                    paint.Style = SKPaintStyle.Fill;
                    paint.StrokeWidth = 0;
                    paint.Color = BackgroundColorSK;

                    canvas.DrawOval(rect, paint);
                }
            }

            // The default outline is white at 0.16 alpha, so this track ring is drawn unless
            // OutlineColor is set to transparent.
            if (!OutlineColorSK.Equals(SKColors.Transparent))
            {
                using (var paint = new SKPaint())
                {
                    paint.Style = SKPaintStyle.Stroke;
                    paint.StrokeWidth = OutlineStroke * diameter;
                    paint.Color = OutlineColorSK;

                    canvas.DrawOval(rect, paint);
                }
            }

            var percentage = Percentage;

            // Values strictly between 0.97 and 1 draw as a 0.97 arc, so the default of 0.98 shows
            // as 0.97. Values above 1 clamp to 1 and fall through to the full-ring branch below.
            if (percentage < 1 && percentage > 0.97)
            {
                percentage = 0.97;
            }
            else if (percentage > 1)
            {
                percentage = 1;
            }

            if (percentage < 1)
            {
                // Dropping below 1 halts the highlight; the timer ends on its next tick because
                // OnTimerTick returns the cleared flag.
                if (isAnimating)
                {
                    isAnimating = false;
                    stopwatch.Stop();
                }

                using (var paint = new SKPaint())
                {
                    // Positions 0 and percentage stretch the Start-to-End gradient over exactly
                    // the drawn arc: at 0.5 the end colour is reached halfway round.
                    var positions = new float[] { 0f, (float)(1.0 * percentage) };

                    // The sweep covers a full 360° starting at -95, 5° before the arc's start, so
                    // the rounded start cap takes the start colour.
                    paint.Shader = SKShader.CreateSweepGradient(point,
                                                                new[]
                                                                {
                                                                    StartColorSK,
                                                                    EndColorSK
                                                                },
                                                                positions,
                                                                SKShaderTileMode.Repeat,
                                                                -95,
                                                                265);

                    paint.Style = SKPaintStyle.Stroke;
                    paint.StrokeWidth = GradientStroke * diameter;
                    paint.StrokeCap = SKStrokeCap.Round;

                    using (var path = new SKPath())
                    {
                        // -90° is the top of the circle and the sweep runs clockwise: a value of
                        // 0.5 draws 180°, ending at the bottom.
                        path.AddArc(rect, -90, (float)(percentage * 360));
                        canvas.DrawPath(path, paint);
                    }
                }
            }

            // Tests the unclamped property, which matches the clamped value here because anything
            // at or above 1 clamped to exactly 1.
            if (Percentage >= 1)
            {
                // Starts the timer only once per run; later repaints during the animation skip
                // this block.
                if (!isAnimating)
                {
                    isAnimating = true;
                    stopwatch.Start();

                    Device.StartTimer(TimeSpan.FromMilliseconds(100), OnTimerTick);
                }

                using (var paint = new SKPaint())
                {
                    // Maps the phase onto an offset from -Width to +Width. With Width 300 and
                    // phase 0.25, the offset is 150 - 300 = -150.
                    var xPosition =
                        (float)(animationPercentage * info.Width * 2) - info.Width;

                    // Five colours are spread evenly from -W/2 to 1.5W, so the white band sits at
                    // W/2 before translation and is moved by xPosition. Mirror tiling repeats the
                    // band beyond the ends.
                    var shader1 = SKShader.CreateLinearGradient(new SKPoint((float)(-1 * info.Width / 2.0), info.Rect.MidY),
                                                                new SKPoint((float)(info.Width + (info.Width / 2.0)),
                                                                            info.Rect.MidY),
                                                                new[]
                                                                {
                                                                    SKColors.Transparent,
                                                                    SKColors.Transparent,
                                                                    SKColors.White,
                                                                    SKColors.Transparent,
                                                                    SKColors.Transparent
                                                                },
                                                                null,
                                                                SKShaderTileMode.Mirror,
                                                                SKMatrix.CreateTranslation(xPosition, 0));

                    // The sweep runs End→Start→End over 0–180° and is mirrored over the other
                    // half, giving a symmetric colour ring with no seam.
                    var shader2 = SKShader.CreateSweepGradient(point,
                                                               new[]
                                                               {
                                                                   EndColorSK,
                                                                   StartColorSK,
                                                                   EndColorSK
                                                               },
                                                               null,
                                                               SKShaderTileMode.Mirror,
                                                               0,
                                                               180);

                    // Compose puts the highlight gradient over the colour sweep with SrcOver, so
                    // the transparent parts of the highlight leave the ring colours visible.
                    paint.Shader = SKShader.CreateCompose(shader2, shader1, SKBlendMode.SrcOver);
                    paint.Style = SKPaintStyle.Stroke;
                    paint.StrokeWidth = GradientStroke * diameter;

                    using (var path = new SKPath())
                    {
                        canvas.DrawOval(rect, paint);
                    }
                }
            }
        }
    }
}
