/*
 * Android renderer for ExtendedScrollView that adds two behaviours. It animates a scroll to a
 * requested position over a requested duration, using a ValueAnimator that interpolates from the
 * current offset to the target. It also reports when a touch-driven scroll has settled. Lifting a
 * finger starts a repeating timer. OnScrollChanged records the latest offset and time, and the
 * timer sends the final offset in device-independent units once no change has arrived for over 100
 * ms. The _isDisposed flag stops both the animation handler and the timer after disposal.
 */
using System;
using System.Threading.Tasks;
using Android.Animation;
using Android.Content;
using Android.Views; 
using LORVINOR.Android;
using LORVINOR.Forms;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ExtendedScrollView), typeof(ExtendedScrollViewRenderer))]
namespace LORVINOR.Android
{
    public class ExtendedScrollViewRenderer : ScrollViewRenderer
    {
        bool _isScrolling;
        bool _isDisposed;
        DateTime _lastScrollChange;
        int _lastEventScrollL;
        int _lastEventScrollT;
        int _lastScrollL;
        int _lastScrollT;

        public ExtendedScrollViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Linear interpolation between start and target: start 0, target 200, v 0.5 gives 100.
        /// </summary>
        private static int GetDistance(double start, double position, double v) => (int)(start + (position - start) * v);

        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);

            // Unsubscribing from the old element keeps a replaced element from driving this
            // renderer.
            if (e.OldElement != null)
                (e.OldElement as ExtendedScrollView).OnScrollToFastAnimationRequested -= Handle_OnScrollToFastAnimationRequestedAsync;

            if (e.NewElement != null)
            {
                // Clears the flag so a renderer reused for a new element can handle requests
                // again.
                _isDisposed = false;
                (e.NewElement as ExtendedScrollView).OnScrollToFastAnimationRequested += Handle_OnScrollToFastAnimationRequestedAsync;
            }
        }

        public async void Handle_OnScrollToFastAnimationRequestedAsync(object sender, ScrollFastEventArgs e)
        {
            try
            {
                if (_isDisposed)
                    return;

                int cycle = 0;
                // Waits for a pending layout, checking about every millisecond and giving up after
                // 10 tries, so ScrollX/ScrollY and the target are read after layout rather than
                // before it.
                while (IsLayoutRequested)
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(1));

                    cycle++;
                    if (cycle >= 10)
                        break;
                }

                var context = Context;
                // The requested coordinates are device-independent units, while ScrollTo works in
                // pixels.
                var x = (int)context.ToPixels(e.X);
                var y = (int)context.ToPixels(e.Y);

                // The start offsets are captured once, so each frame interpolates from the same
                // origin.
                int currentX = ScrollX;
                int currentY = ScrollY;

                var animator = ValueAnimator.OfFloat(0, 1);
                animator.SetDuration((long)e.DurationRequested);
                animator.Update += (o, animatorUpdateEventArgs) =>
                {
                    var v = (double)animatorUpdateEventArgs.Animation.AnimatedValue;

                    var xp = GetDistance(currentX, x, v);
                    var yp = GetDistance(currentY, y, v);

                    // Stops the animation if the element was detached mid-scroll, before any
                    // further ScrollTo.
                    if (Element == null)
                    {
                        animator.Cancel();
                        return;
                    }

                    ScrollTo(xp, yp);
                };

                animator.AnimationEnd += (a, b) =>
                {
                    if (Controller == null)
                        return;

                    // Lets Xamarin.Forms complete the scroll request once the animation ends.
                    Controller.SendScrollFinished();
                };

                animator.Start();
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
            }
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            // Only one settle-check timer runs at a time; further Up events while it runs do not
            // start another.
            if (ev.Action == MotionEventActions.Up && !_isScrolling)
            {
                _isScrolling = true;
                Device.StartTimer(TimeSpan.FromMilliseconds(100), CheckScroll);
            }

            return base.OnTouchEvent(ev);
        }

        double PixelsToDiu(double pixels) => Context.FromPixels(pixels);

        bool CheckScroll()
        {
            if (!_isDisposed)
            {
                var ms = Math.Abs(_lastScrollChange.Subtract(DateTime.UtcNow).TotalMilliseconds);
                // Fires only after 100 ms without scroll changes, and only if the offset differs
                // from the last reported one, so the same position is not reported twice.
                if (ms > 100 && (_lastEventScrollL != _lastScrollL || _lastEventScrollT != _lastScrollT))
                {
                    _isScrolling = false;

                    _lastEventScrollL = _lastScrollL;
                    _lastEventScrollT = _lastScrollT;

                    (Element as ExtendedScrollView).SendFinishedScrollingEvent((int)PixelsToDiu(_lastScrollL), (int)PixelsToDiu(_lastScrollT));
                }

                // Device.StartTimer keeps repeating while this returns true, so the timer runs
                // until an event is sent.
                return _isScrolling;
            }

            //if already disposed, stop the timer
            _isScrolling = false;

            return false;
        }

        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            base.OnScrollChanged(l, t, oldl, oldt);

            _lastScrollChange = DateTime.UtcNow;
            _lastScrollL = l;
            _lastScrollT = t;
        }

        protected override void Dispose(bool disposing)
        {
            // Set first so a running timer and any pending animation request stop once disposal
            // begins.
            _isDisposed = true;

            if (Element is ExtendedScrollView scrollView)
                scrollView.OnScrollToFastAnimationRequested -= Handle_OnScrollToFastAnimationRequestedAsync;
            
            base.Dispose(disposing);
        }
    }
}
