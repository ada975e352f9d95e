/*
 * Tracks a current page and a progress fraction from 0 to 1 as it moves toward another page, with
 * bindable stroke, radius and color settings for a SkiaSharp canvas view. SetPage either jumps
 * straight to a page or starts a Xamarin.Forms Animate loop. Requests that arrive while that loop
 * runs are queued and replayed from its finished callback. Each tick turns wall-clock time elapsed
 * since startTime into a fraction of Duration, stores it in percentage and invalidates the
 * surface. The loop repeats until a tick sees that fraction wrap around and clears isAnimating, so
 * the start, tick and finish steps all share these fields.
 */
using System;
using System.Collections.Generic;

using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class PageProgressBar : SKCanvasView
    {
        /// <summary>
        /// The page the bar rests on. During a descending animation it already holds the
        /// destination, while targetPage holds the page being left.
        /// </summary>
        private int currentPage;
        private int targetPage = 1;
        /// <summary>
        /// Progress from 0 to 1 between currentPage and targetPage, written by the tick handlers.
        /// </summary>
        private double percentage;
        private DateTime startTime;
        /// <summary>
        /// Read by the Animate repeat callback; while true, the 250 ms animation keeps restarting,
        /// so the real length is set by Duration through the tick handlers.
        /// </summary>
        private bool isAnimating;
        /// <summary>
        /// The same handle is passed to Animate, AnimationIsRunning and AbortAnimation, so all of
        /// them refer to one animation.
        /// </summary>
        private readonly string pageControlAnimationName = "PageControlAnimation";

        //
        // Summary:
        //     Gets or sets the duration of the animation.
        //
        // Value:
        //     The duration of the animation.
        public double Duration { get; set; } = 750.0;
        /// <summary>
        /// First-in, first-out list of pages requested while an animation was running.
        /// </summary>
        private List<int> pageQueue;

        public PageProgressBar()
        {
            pageQueue = new List<int>();
        }

        public static readonly BindableProperty TotalPagesProperty =
            BindableProperty.CreateAttached("TotalPages", typeof(int), typeof(PageProgressBar), 5,
            defaultBindingMode: BindingMode.OneWay);

        public int TotalPages
        {
            get { return (int)GetValue(TotalPagesProperty); }
            set
            {
                SetValue(TotalPagesProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty InvisibleAtZeroProperty =
            BindableProperty.CreateAttached("InvisibleAtZero", typeof(bool), typeof(PageProgressBar), true,
                defaultBindingMode: BindingMode.OneWay);

        //
        // Summary:
        //     If true, the progress disc will not display if set to zero percent, otherwise
        //     it will display.
        //
        // Value:
        //     Returns a bool whether to hide the progress disc at zero percent.
        public bool InvisibleAtZero
        {
            get { return (bool)GetValue(InvisibleAtZeroProperty); }
            set
            {
                SetValue(InvisibleAtZeroProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty LineStrokeProperty =
            BindableProperty.CreateAttached("LineStroke", typeof(float), typeof(PageProgressBar), 10f,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CircleRadiusProperty =
            BindableProperty.CreateAttached("CircleRadius", typeof(float), typeof(PageProgressBar), 15f,
                defaultBindingMode: BindingMode.OneWay);
        public static readonly BindableProperty GlowRadiusProperty =
            BindableProperty.CreateAttached("GlowRadius", typeof(float), typeof(PageProgressBar), 10f,
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty StartColorProperty =
            BindableProperty.CreateAttached("StartColor", typeof(Color), typeof(PageProgressBar),
                SKColors.Transparent.ToFormsColor(),
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Resource-based defaults are looked up once, when the class's static fields are
        /// initialized.
        /// </summary>
        public static readonly BindableProperty EndColorProperty =
            BindableProperty.CreateAttached("EndColor", typeof(Color), typeof(PageProgressBar),
                ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGold),
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The glow default is the same resource color with its alpha multiplied by 0.3.
        /// </summary>
        public static readonly BindableProperty GlowColorProperty =
            BindableProperty.CreateAttached("GlowColor", typeof(Color), typeof(PageProgressBar),
                ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGold).MultiplyAlpha(0.3),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CircleColorProperty =
            BindableProperty.CreateAttached("CircleColor", typeof(Color), typeof(PageProgressBar),
                ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGold),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty EmptyColorProperty =
            BindableProperty.CreateAttached("EmptyColor", typeof(Color), typeof(PageProgressBar),
                ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFGray),
                defaultBindingMode: BindingMode.OneWay);

        public float LineStroke
        {
            get { return (float)GetValue(LineStrokeProperty); }
            set
            {
                SetValue(LineStrokeProperty, value);
                OnPropertyChanged();
            }
        }

        public float CircleRadius
        {
            get { return (float)GetValue(CircleRadiusProperty); }
            set
            {
                SetValue(CircleRadiusProperty, value);
                OnPropertyChanged();
            }
        }
        public float GlowRadius
        {
            get { return (float)GetValue(GlowRadiusProperty); }
            set
            {
                SetValue(GlowRadiusProperty, value);
                OnPropertyChanged();
            }
        }

        public Color EmptyColor
        {
            get { return (Color)GetValue(EmptyColorProperty); }
            set
            {
                SetValue(EmptyColorProperty, value);
                OnPropertyChanged();
            }
        }

        SKColor EmptyColorSK
        {
            get
            {
                return EmptyColor.ToSKColor();
            }
        }

        public Color StartColor
        {
            get { return (Color)GetValue(StartColorProperty); }
            set
            {
                SetValue(StartColorProperty, value);
                OnPropertyChanged();
            }
        }

        SKColor StartColorSK
        {
            get
            {
                return StartColor.ToSKColor();
            }
        }

        public Color EndColor
        {
            get { return (Color)GetValue(EndColorProperty); }
            set
            {
                SetValue(EndColorProperty, value);
                OnPropertyChanged();
            }
        }

        SKColor EndColorSK
        {
            get
            {
                return EndColor.ToSKColor();
            }
        }
        public Color GlowColor
        {
            get { return (Color)GetValue(GlowColorProperty); }
            set
            {
                SetValue(GlowColorProperty, value);
                OnPropertyChanged();
            }
        }

        SKColor GlowColorSK
        {
            get
            {
                return GlowColor.ToSKColor();
            }
        }

        public Color CircleColor
        {
            get { return (Color)GetValue(CircleColorProperty); }
            set
            {
                SetValue(CircleColorProperty, value);
                OnPropertyChanged();
            }
        }

        SKColor CircleColorSK
        {
            get
            {
                return CircleColor.ToSKColor();
            }
        }

        /// <summary>
        /// The tick argument is ignored and time comes from the clock. With Duration 750 and 300 ms
        /// elapsed, the fraction is 0.4. Once 750 ms pass, the modulo wraps to a small value below
        /// the stored percentage, which marks completion: percentage snaps to 1, the target becomes
        /// current, and repetition stops.
        /// </summary>
        void OnTimerTickAscending(double arg)
        {
            double timeSpan = Math.Abs((DateTime.UtcNow - startTime).TotalMilliseconds);
            var animationPercentage = (timeSpan % Duration) / Duration;
            if (animationPercentage >= percentage)
            {
                percentage = animationPercentage;
            }
            else
            {
                percentage = 1;
                currentPage = targetPage;
                isAnimating = false; // Done with animation, cancel it
            }
            InvalidateSurface();
        }

        void OnTimerTickDescending(double arg)
        {
            double timeSpan = Math.Abs((DateTime.UtcNow - startTime).TotalMilliseconds);
            // Counts down from 1, so 300 ms of 750 gives 0.6. After Duration passes, the value
            // jumps back near 1, above the stored percentage, which marks completion.
            var animationPercentage = 1 - (timeSpan % Duration) / Duration;
            if (animationPercentage <= percentage)
            {
                percentage = animationPercentage;
            }
            else
            {
                percentage = 1;
                // Both pages now hold the destination, which StartAnimation placed in currentPage.
                targetPage = currentPage;
                isAnimating = false; // Done with animation, cancel it
            }
            InvalidateSurface();
        }

        /// <summary>
        /// Returns false only when the request was queued behind a running animation. The
        /// non-animated path sets currentPage alone and leaves targetPage, percentage and the queue
        /// as they are.
        /// </summary>
        public bool SetPage(int page, bool animated = true)
        {
            if (animated)
            {
                return StartAnimation(page);
            }
            else
            {
                StopAnimation();
                currentPage = page;
                InvalidateSurface();
                return true;
            }
        }

        private bool StartAnimation(int page)
        {
            if (!this.AnimationIsRunning(pageControlAnimationName))
            {
                startTime = DateTime.UtcNow;
                isAnimating = true;
                // A request equal to currentPage takes the descending branch, so both pages hold
                // that value and percentage falls from 1.
                if (page > currentPage)
                {
                    percentage = 0;
                    targetPage = page;
                    this.Animate(pageControlAnimationName, OnTimerTickAscending, 16, 250, finished: AnimationFinished, repeat: () => isAnimating);
                }
                else
                {
                    // Swapped so the old page becomes targetPage and the new one currentPage, and
                    // progress runs from 1 down to 0.
                    percentage = 1;
                    targetPage = currentPage;
                    currentPage = page;
                    this.Animate(pageControlAnimationName, OnTimerTickDescending, 16, 250, finished: AnimationFinished, repeat: () => isAnimating);
                }
                return true;
            }

            // Queued pages are replayed later by AnimationFinished.
            pageQueue.Add(page);
            return false;
        }

        /// <summary>
        /// Replays only the oldest queued page per finished animation; that call starts a new
        /// animation, and its own finish pulls the next entry.
        /// </summary>
        private void AnimationFinished(double arg1, bool arg2)
        {
            if (!this.AnimationIsRunning(pageControlAnimationName) && pageQueue.Count > 0)
            {
                int nextPage = pageQueue[0];
                pageQueue.RemoveAt(0);
                SetPage(nextPage);
            }
        }

        /// <summary>
        /// isAnimating is cleared first so the repeat callback no longer asks to restart the
        /// animation being aborted.
        /// </summary>
        private void StopAnimation()
        {
            if (this.AnimationIsRunning(pageControlAnimationName))
            {
                isAnimating = false;
                this.AbortAnimation(pageControlAnimationName);
            }
        }
    }
}
