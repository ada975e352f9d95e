/*
 * Restyles the host page with a transparent, translucent navigation bar over a dark background,
 * and shows the bound key tag's QR image. As the scroll view scrolls, the title text fades. Scroll
 * events record the position and direction, then CustomAnimation turns the position into the
 * text's alpha. When a scroll finishes moving up at the top, the text goes back to full white.
 */
using Xamarin.Forms;
using LORVINOR.Forms.CustomControls;

namespace LORVINOR.Forms
{
    public partial class BlackCardKeytagView : KeyTagBaseView
    {
        double startPointY;
        double _currentPos;
        readonly ContentPageBase _basePage;

        public BlackCardKeytagView(MainCheckInViewModel checkInViewModel, ContentPageBase page)
        {
            _basePage = page;

            _basePage.NavigationBarBGColor = Color.Transparent;
            _basePage.HasTranslucentNavigationBar = true;
            _basePage.NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFWhite);
            _basePage.BackgroundColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_Background_Light_Black);

            InitializeComponent();
            BindingContext = checkInViewModel;
            // Read after InitializeComponent so that scrollView exists; _currentPos seeds the
            // first direction check.
            startPointY = scrollView.ScrollY;
            _currentPos = startPointY;
            this.SetBinding(KeyTagProperty, "KeyTag");
        }

        public override Image KeyTagImage => qrCodeImage;

        public override void StartAnimation()
        {
            AnimatedGearsView.StartAnimation();
        }

        public override void StopAnimation()
        {
            AnimatedGearsView.StopAnimation();
        }

        void ScrollView_ScrollViewFinishedScrollingEvent(object sender, ScrollViewFinishedScrollingEventArgs e)
        {
            // Only an upward scroll that ends at or above the top restores full white, undoing
            // whatever partial alpha the last Scrolled event left.
            if (_lastDirection == LastDirection.Up && e.Y <= 0)
            {
                _basePage.NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFWhite);
            }
        }

        void ScrollViewScrolled(object sender, Xamarin.Forms.ScrolledEventArgs e)
        {
            var scrollView = (sender as ExtendedScrollView);

            if (scrollView != null)
            {
                double pos = 0;

                // Both branches store the same position; only the recorded direction differs.
                if (DownDirection(_currentPos, e.ScrollY))
                {
                    pos = _currentPos = scrollView.ScrollY;
                    _lastDirection = LastDirection.Down;
                }
                else
                {
                    pos = _currentPos = scrollView.ScrollY;
                    _lastDirection = LastDirection.Up;
                }

                CustomAnimation(pos, scrollView.Height);
            }
        }

        bool DownDirection(double startY, double currentY)
        {
            // Equal positions count as down: 50 to 80 is down, 80 to 80 is down, 80 to 50 is up.
            if (!(startY > currentY))
            {
                return true;
            }

            return false;
        }

        double _startY;
        /// <summary>
        /// Defaults to Up, the enum's first value, until the first Scrolled event.
        /// </summary>
        LastDirection _lastDirection;

        void CustomAnimation(double startY, double height)
        {
            // The title fades out over the first quarter of the view as the content scrolls up under the bar.
            _startY = startY;
            // With height 800 the quarter is 200, so startY 100 gives alpha 0.5 and 200 or more
            // gives 0. A height of zero or less skips the division and keeps the text fully
            // visible.
            var visible = height > 0 ? System.Math.Max(0, 1 - startY / (height / 4)) : 1;
            _basePage.NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFWhite).MultiplyAlpha(visible);
        }

        enum LastDirection
        {
            Up,
            Down
        }
    }
}
