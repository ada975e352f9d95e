using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ExtendedScrollView : ScrollView
    {
        public static readonly BindableProperty BouncesProperty = BindableProperty.CreateAttached(
            "Bounces", typeof(bool), typeof(ExtendedScrollView), true);

        public bool Bounces
        {
            get => (bool) GetValue(BouncesProperty);
            set => SetValue(BouncesProperty, value);
        }

        public event EventHandler<ScrollViewFinishedScrollingEventArgs> ScrollViewFinishedScrollingEvent;
        public event EventHandler<ScrollFastEventArgs> OnScrollToFastAnimationRequested;

        /// <summary>
        /// Passes the final offsets to subscribers; does nothing without subscribers.
        /// </summary>
        public void SendFinishedScrollingEvent(int x, int y)
        {
            ScrollViewFinishedScrollingEvent?.Invoke(
                this,
                new LORVINOR.Forms.ScrollViewFinishedScrollingEventArgs(x, y));
        }

        /// <summary>
        /// Only an animated Android scroll uses duration, truncated to int (350.9 gives 350); every
        /// other case scrolls with ScrollToAsync.
        /// </summary>
        public Task ScrollToDuration(double x, double y, bool animated, double duration = 350) {
            if (!animated) {
                // If not animated, do it normally
                return ScrollToAsync(x, y, animated);
            }

            switch (Device.RuntimePlatform) {
                case Device.Android:
                    // Without a subscriber nothing scrolls on Android.
                    OnScrollToFastAnimationRequested?.Invoke(this, new ScrollFastEventArgs(x, y, (int) duration));
                    break;
                case Device.iOS:
                    // For now we still presume shorter animations on iOS already.
                    return ScrollToAsync(x, y, animated);
                default:
                    return ScrollToAsync(x, y, animated);
            }

            // For simplicity, rather than building a one-off Task and have duration parameter
            // The point of the "duration" parameter is to be able to fake a ScrollToAsync as though it is complete.
            // We can overcome this by awaiting a simple Task.Delay(0) which is inert.
            return Task.Delay(0);
        }
    }
}
