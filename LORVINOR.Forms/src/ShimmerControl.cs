/*
 * Draws an animated shimmer, a band of ShimmerColor sweeping left to right over a
 * CanvasBackgroundColor fill. A Xamarin.Forms animation ticks about every 16 ms, turns elapsed
 * clock time into a phase between 0 and 1, and invalidates the surface. Each paint turns that
 * phase into a horizontal shift of a linear gradient. The animation starts in the constructor,
 * stops when the control loses its parent or its page disappears, and restarts when it is
 * reattached or the page reappears; isAnimating is the flag all these paths share.
 */
using System;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ShimmerControl : SKCanvasView
    {
        /// <summary>
        /// Single name the animation is registered under, so starting, stopping and the running
        /// check all refer to the same animation.
        /// </summary>
        private readonly string shimmerAnimationName = "ShimmerAnimation";

        /// <summary>
        /// While true, the animation's repeat callback keeps it cycling; it is cleared before each
        /// stop so a finished cycle does not renew itself.
        /// </summary>
        private bool isAnimating;
        /// <summary>
        /// Never reset, so after a stop and restart the phase continues from when the control was
        /// built instead of jumping back to zero.
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// Sweep phase in [0, 1), written by each tick and read by the next paint.
        /// </summary>
        private double percentage;
        /// <summary>
        /// Nearest ancestor Page, found lazily on the first tick that has one; assigned only once,
        /// so its Appearing and Disappearing handlers are attached once.
        /// </summary>
        private Page page;

        /// <summary>
        /// Length of one sweep in milliseconds; must be positive, since zero makes the modulo and
        /// division in OnTimerTick produce NaN.
        /// </summary>
        public double Duration { get; set; } = 1500;

        private SKColor ShimmerColorSK => ShimmerColor.ToSKColor();
        private SKColor BackgroundColorSk => CanvasBackgroundColor.ToSKColor();

        public static readonly BindableProperty ShimmerColorProperty = BindableProperty.CreateAttached(
            nameof(ShimmerColor),
            typeof(Color),
            typeof(ShimmerControl),
            SKColors.White.ToFormsColor());

        public static readonly BindableProperty CanvasBackgroundColorProperty = BindableProperty.CreateAttached(
            nameof(CanvasBackgroundColor),
            typeof(Color),
            typeof(ShimmerControl),
            SKColors.Transparent.ToFormsColor());

        public static readonly BindableProperty DurationProperty = BindableProperty.CreateAttached(
            nameof(Duration),
            typeof(double),
            typeof(ShimmerControl),
            defaultValue: 1500.0);

        public Color ShimmerColor
        {
            get => (Color) GetValue(ShimmerColorProperty);
            set
            {
                SetValue(ShimmerColorProperty, value);
                OnPropertyChanged(nameof(ShimmerColor));
            }
        }

        public Color CanvasBackgroundColor
        {
            get => (Color) GetValue(CanvasBackgroundColorProperty);
            set
            {
                SetValue(CanvasBackgroundColorProperty, value);
                OnPropertyChanged(nameof(CanvasBackgroundColor));
            }
        }

        public ShimmerControl()
        {
            isAnimating = true;
            startTime = DateTime.Now;

            StartAnimation();
        }

        private void StartAnimation()
        {
            // Avoids registering the animation again while it runs, since both OnParentSet and the
            // page's Appearing handler can call this.
            if (!this.AnimationIsRunning(shimmerAnimationName))
            {
                // Ticks roughly every 16 ms, about 60 times a second, and repeats for as long as
                // isAnimating is true.
                this.Animate(name: shimmerAnimationName, callback: OnTimerTick, rate: 16, repeat: () => isAnimating);
            }
        }

        private void StopAnimation()
        {
            if (this.AnimationIsRunning(shimmerAnimationName))
                this.AbortAnimation(shimmerAnimationName);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // Removed from the tree: stop ticking. Reattached after a stop: set the flag first so
            // the repeat callback allows cycling, then restart.
            if (Parent == null)
            {
                isAnimating = false;
                StopAnimation();
            }
            else if (!isAnimating)
            {
                isAnimating = true;
                StartAnimation();
            }
        }

        private void OnTimerTick(double arg)
        {
            // A closed page keeps its tree, so the shimmer stops when its page disappears and starts
            // again when it appears.
            if (page == null)
            {
                Element element = Parent;
                while (element != null && !(element is Page))
                    element = element.Parent;
                page = element as Page;
                if (page != null)
                {
                    // The page holds these handlers, and through them this control, for as long as
                    // the page lives.
                    page.Disappearing += (sender, e) => { isAnimating = false; StopAnimation(); };
                    page.Appearing += (sender, e) => { if (!isAnimating) { isAnimating = true; StartAnimation(); } };
                }
            }

            // Example with Duration 1500: 3750 ms elapsed gives 3750 % 1500 = 750, so percentage
            // is 0.5 and the band sits halfway through its sweep.
            var elapsed = Math.Abs((DateTime.UtcNow - startTime).TotalMilliseconds);
            percentage = (elapsed % Duration) / Duration;
            // Requests a repaint; OnPaintSurface reads the new percentage.
            InvalidateSurface();
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs args)
        {
            base.OnPaintSurface(args);

            SKImageInfo info = args.Info;
            SKSurface surface = args.Surface;
            SKCanvas canvas = surface.Canvas;

            // Wipes the previous frame before the full-size rectangle is drawn again.
            canvas.Clear();

            // The paint is disposed after each frame, and the shader is rebuilt every paint from
            // the current offset and colours.
            using (var paint = new SKPaint())
            {
                // horizontal offset of the shimmer's gradient, increases as it moves across
                var shimmerGradientWidth = (float) (percentage * info.Width * 2) - info.Width;

                // Recreate the shader to move the gradient across the screen
                var shader = SKShader.CreateLinearGradient(
                    start: new SKPoint(x: (float) (-1 * (info.Width / 2f)), y: info.Rect.MidY), // Start the gradient off to the left of the canvas
                    end: new SKPoint(x: (float) (info.Width + (info.Width / 2d)), y: info.Rect.MidY), // End the gradient to the right of the canvas
                    colors: new SKColor[] // Colors of the shader
                    {
                        BackgroundColorSk,
                        BackgroundColorSk,
                        ShimmerColorSK,
                        BackgroundColorSk,
                        BackgroundColorSk
                    },
                    colorPos: null,
                    mode: SKShaderTileMode.Mirror,
                    localMatrix: SKMatrix.CreateTranslation(x: shimmerGradientWidth, y: 0));

                // Before the shift, the gradient spans -Width/2 to 1.5*Width with its five colours
                // evenly spaced, so the ShimmerColor peak sits at Width/2. The shift moves it to
                // Width/2 + offset: for a 300-pixel canvas at percentage 0.25, the offset is
                // 0.25*600-300 = -150, so the peak is at 0. Mirror tiling puts reflected peaks
                // 2*Width to either side, and with offsets within ±Width they stay off the canvas.
                paint.Shader = shader;

                canvas.DrawRect(rect: info.Rect, paint: paint);
            }
        }
    }
}
