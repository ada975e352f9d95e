/*
 * Draws falling confetti stars over other content on a SkiaSharp canvas, with touches passed
 * through. Setting AnimationRunning to true calls StartAnimation. That rebuilds the particle lists
 * with random position, speed factor, colour, rotation, size and opacity, then starts a named
 * Xamarin.Forms animation that repeats in 250 ms cycles at a 16 ms rate while isAnimating holds.
 * Each tick turns wall-clock time since startTime into percentage and invalidates the surface. The
 * paint pass converts percentage, through a CubicIn easing, into each star's vertical position.
 * Once Duration has passed, percentage is pinned at 1 and isAnimating is cleared, which ends the
 * repeat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using LORVINOR.Utilities;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ConfettiControl : SKCanvasView
    {
        public double Duration { get; set; } = 3500;

        /// <summary>
        /// Setting this to true starts the confetti through the OnPropertyChanged override below.
        /// </summary>
        public static readonly BindableProperty AnimationRunningProperty = BindableProperty.CreateAttached(nameof(AnimationRunning), typeof(bool), typeof(RacetrackControl), false);

        /// <summary>
        /// Name under which the animation is registered, checked and aborted, so only one confetti
        /// animation runs per control.
        /// </summary>
        private string animationName = "ConfettiAnimation";

        private DateTime startTime;
        private List<Particle> stars = new List<Particle>();
        private List<Particle> squares = new List<Particle>();

        /// <summary>
        /// Progress of the fall in [0,1], written by OnTimerTick and read by every paint pass.
        /// </summary>
        private double percentage;
        /// <summary>
        /// Read by the animation's repeat callback; clearing it lets the current 250 ms cycle
        /// finish and then stops the animation.
        /// </summary>
        private bool isAnimating;

        public ConfettiControl()
        {
            // Lets touches reach the views beneath the confetti.
            InputTransparent = true;
        }

        public bool AnimationRunning
        {
            get { return (bool)GetValue(AnimationRunningProperty); }
            set
            {
                SetValue(AnimationRunningProperty, value);
                OnPropertyChanged();
            }
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Only a change to AnimationRunning with a true value starts the effect; setting it to
            // false does not stop a running animation here.
            if (propertyName == nameof(AnimationRunning) && AnimationRunning && AnimationRunning)
            {
                StartAnimation();
            }
        }

        private void StartAnimation()
        {
            // PFGold appears twice, so gold particles are twice as common as each other colour.
            var colors = new[]
                         {
                             ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurpleFaded).ToSKColor(),
                             ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurpleDark).ToSKColor(),
                             ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGold).ToSKColor(),
                             ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGold).ToSKColor(),
                             ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFWhite).ToSKColor()
                         };

            var random = new Random();

            stars.Clear();
            squares.Clear();

            // Starts at 1, so 49 stars and 49 squares are made. Colours cycle by i % 5: i = 1
            // gives the second colour, and every fifth particle takes the first.
            for (int i = 1; i < 50; i++)
            {
                var star = new Particle
                           {
                               X = random.NextDouble(),
                               Y = random.NextDouble(),
                               AcelerationMultiplier = (random.NextDouble() * 0.5) + 1,
                               Color = colors[i % colors.Length],
                               Rotation = random.NextDouble(),
                               Scale = random.NextDouble(),
                               Opacity = (random.NextDouble() * 0.5) + 0.5
                           };

                var square = new Particle
                             {
                                 X = random.NextDouble(),
                                 Y = random.NextDouble(),
                                 AcelerationMultiplier = random.NextDouble() * 0.5 + 1,
                                 Color = colors[i % colors.Length],
                                 Rotation = random.NextDouble(),
                                 Scale = random.NextDouble(),
                                 Opacity = (random.NextDouble() * 0.5) + 0.5
                             };

                stars.Add(star);
                squares.Add(square);
            }

            isAnimating = true;

            // If the animation is already running, startTime is kept, so a repeated start swaps in
            // new particles but continues the existing timeline.
            if (!this.AnimationIsRunning(animationName))
            {
                startTime = DateTime.UtcNow;
                // The animation's own progress value is ignored; OnTimerTick measures real elapsed
                // time, so the fall lasts Duration even though each cycle is 250 ms.
                this.Animate(animationName, OnTimerTick, 16, 250, null, null, () => isAnimating);
            }
        }

        private void OnTimerTick(double arg)
        {
            var currentTime = DateTime.UtcNow;
            var timeSpan = currentTime - startTime;
            var duration = Duration;
            var milliseconds = Math.Abs(timeSpan.TotalMilliseconds);

            // With Duration 3500, 1750 ms elapsed gives 0.5. Past 3500 ms the modulo would wrap
            // back to 0, so the branch below pins the value at 1 and ends the run.
            percentage = ((milliseconds % duration) / duration);

            if (milliseconds > duration)
            {
                percentage = 1;
                isAnimating = false;
            }

            InvalidateSurface();
        }

        private void StopAnimation()
        {
            if (this.AnimationIsRunning(animationName))
            {
                this.AbortAnimation(animationName);
                isAnimating = false;
            }
        }

        private float DpToDots(float dps)
        {
            var density = DeviceDisplay.MainDisplayInfo.Density;

            // Scales device-independent units by the display density: 10 at density 3 gives 30.
            return (float)(dps * density);
        }

        /// <summary>
        /// Builds a closed square with half-side radius centred on (x, y), rotated about that
        /// centre by rotationPercentage of a full turn: 0.25 gives 90°.
        /// </summary>
        private SKPath GetSquare(double x, double y, double radius, double rotationPercentage)
        {
            var points = new SKPoint[4];
            points[0] = new SKPoint((float)(x - radius), (float)(y - radius));
            points[1] = new SKPoint((float)(x + radius), (float)(y - radius));
            points[2] = new SKPoint((float)(x + radius), (float)(y + radius));
            points[3] = new SKPoint((float)(x - radius), (float)(y + radius));

            var path = new SKPath();
            path.MoveTo(points[0]);

            for (int i = 1; i < 4; i++)
            {
                path.LineTo(points[i]);
            }

            path.LineTo(points[0]);
            path.Transform(SKMatrix.CreateRotationDegrees((float)(360 * rotationPercentage), (float)x, (float)y));

            return path;
        }

        private SKPath GetStar(double x, double y, double radius, double rotationPercentage)
        {
            // The ten-point outline is built on a grid of radius / 5: with radius 50 the step is
            // 10, and the tips reach 4 steps, or 40, from the centre. The top tip lies at y - 4
            // steps because canvas y grows downwards.
            var step = radius / 5;

            var points = new SKPoint[]
                         {
                             new SKPoint((float)(x - step * 1), (float)(y - step)),
                             new SKPoint((float)(x - step * 4), (float)(y - step)),
                             new SKPoint((float)(x - step * 2), (float)(y + step)),
                             new SKPoint((float)(x - step * 3), (float)(y + (step * 4))),
                             new SKPoint((float)(x - step * 0), (float)(y + (step * 2))),
                             new SKPoint((float)(x + step * 3), (float)(y + (step * 4))),
                             new SKPoint((float)(x + step * 2), (float)(y + step)),
                             new SKPoint((float)(x + step * 4), (float)(y - step)),
                             new SKPoint((float)(x + step * 1), (float)(y - step)),
                             new SKPoint((float)(x - step * 0), (float)(y - (step * 4)))
                         };

            var path = new SKPath();
            path.MoveTo(points[0]);

            for (int i = 1; i < points.Length; i++)
            {
                path.LineTo(points[i]);
            }

            path.LineTo(points[0]);
            path.Transform(SKMatrix.CreateRotationDegrees((float)(360 * rotationPercentage), (float)x, (float)y));

            return path;
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs args)
        {
            base.OnPaintSurface(args);
            var info = args.Info;
            var canvas = args.Surface.Canvas;

            canvas.Clear();

            // Sorting by descending speed factor draws the faster particles first, so slower ones
            // are painted over them.
            var starsOrdered = stars.OrderByDescending(s => s.AcelerationMultiplier).ToList();
            var squaresOrdered = squares.OrderByDescending(s => s.AcelerationMultiplier).ToList();

            for (int i = 0; i < squaresOrdered.Count; i++)
            {
                var square = squaresOrdered[i];

                using (var paint = new SKPaint())
                {
                    paint.Color = square.Color.WithAlpha((byte)(255 * square.Opacity));
                    // StrokeAndFill with a 30 px stroke thickens each shape by 15 px beyond its
                    // outline.
                    paint.StrokeWidth = 30;
                    paint.Style = SKPaintStyle.StrokeAndFill;

                    var containerWidth = info.Width;

                    var easing = Easing.CubicIn.Ease(percentage);

                    var fallingPerSecond = 1.5;
                    var fallingDelay = 1;

                    var totalFallingTime = fallingPerSecond + 1 + fallingDelay;
                }
            }

            for (int i = 0; i < starsOrdered.Count; i++)
            {
                var star = starsOrdered[i];

                using (var paint = new SKPaint())
                {
                    paint.Color = star.Color.WithAlpha((byte)(255 * star.Opacity));
                    paint.StrokeWidth = 30;
                    paint.Style = SKPaintStyle.StrokeAndFill;

                    var containerWidth = info.Width;

                    var x = star.X * containerWidth;

                    var easing = Easing.CubicIn.Ease(percentage);

                    var fallingPerSecond = 1.5;
                    var fallingDelay = 1;
                    var totalFallingTime = fallingPerSecond + 1 + fallingDelay;

                    // At percentage 0, y = Y*H - 1.5H, which is above the top edge. At percentage
                    // 1 with a speed factor of 1, y = Y*H - H*(1.5 - 3.5) = Y*H + 2H, below the
                    // bottom, so every star crosses the view and faster ones fall further.
                    var y = ((star.Y * info.Height) - info.Height * (fallingPerSecond - (totalFallingTime * easing * star.AcelerationMultiplier)));

                    // Star size scales with the particle's Scale, giving radii in [0, 50) px, and
                    // rotation is a fraction of a full turn.
                    canvas.DrawPath(GetStar(x, y, 50 * star.Scale, star.Rotation), paint);
                }
            }
        }

        /// <summary>
        /// Per-particle values, mostly fractions in [0,1] that the paint pass scales to canvas size
        /// and speed.
        /// </summary>
        struct Particle
        {
            public double X;
            public double Y;
            public double AcelerationMultiplier;
            public SKColor Color;
            public double Rotation;
            public double Scale;
            public double Opacity;
        }
    }
}
