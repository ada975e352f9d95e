/*
 * Lays a card view over a background view inside one vertical scroll view, so scrolling up slides
 * the card over the background. CreateContent builds the whole visual tree, and the CardView,
 * BackgroundView and FilterPillbox setters each rerun it, which replaces the scroll view and its
 * handlers. Scroll events report progress to children implementing ICardPage and to the
 * CardScrolled hook. When scrolling stops, the page snaps to a registered lock point containing
 * the card's current offset, and AddLockPoint sizes a bottom spacer so the scroll range can reach
 * those points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class CardScrollPage : ContentPageBase
    {
        /// <summary>
        /// Separates the first real appearance, which snaps starting from scroll position 0, from
        /// later ones, which snap from the current scroll position.
        /// </summary>
        bool alreadyAppeared = false;
        private View backgroundView;
        private View cardView;
        private View _filterPillbox;
        private ContentView backContentView;
        private ExtendedScrollView cardScrollView;
        private BoxView emptyBox;
        private StackLayout stackLayout;
        private ContentView frontContentView;
        private ContentView _pillBoxView;
        FloatingButtonAnimation _floatingButtonAnimation;

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // PageActuallyAppeared comes from ContentPageBase. When it is false, neither snapping
            // nor forwarding to ICardPage children happens.
            if (PageActuallyAppeared)
            {
                if (!alreadyAppeared)
                {
                    alreadyAppeared = true;
                    ScrollToLockPoint(0);
                }
                else
                {
                    ScrollToLockPoint(cardScrollView.ScrollY);
                }

                if (this.CardView is ICardPage)
                {
                    (this.CardView as ICardPage).OnAppearing();
                }

                if (this.BackgroundView is ICardPage)
                {
                    (this.BackgroundView as ICardPage).OnAppearing();
                }
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Unlike appearing, disappearing is forwarded without checking PageActuallyAppeared.
            if (this.CardView is ICardPage)
            {
                (this.CardView as ICardPage).OnDisappearing();
            }

            if (this.BackgroundView is ICardPage)
            {
                (this.BackgroundView as ICardPage).OnDisappearing();
            }
        }

        /// <summary>
        /// Sizes are read from the application's main page, not from this page, so all card
        /// geometry is measured against the main page's current size.
        /// </summary>
        public double ScreenHeight => App.Current.GetMainPage<Page>().Height;
        public double ScreenWidth => App.Current.GetMainPage<Page>().Width;

        public View BackgroundView
        {
            get => backgroundView;
            // Every assignment rebuilds the whole content tree, including a new spacer whose
            // height starts at 0.
            set
            {
                backgroundView = value;
                this.Content = CreateContent();
            }
        }

        public View CardView
        {
            get => cardView;
            set
            {
                cardView = value;
                this.Content = CreateContent();
            }
        }

        public View FilterPillbox
        {
            get => _filterPillbox; 
            set
            {
                _filterPillbox = value;
                this.Content = CreateContent();
            }
        }

        /// <summary>
        /// Fraction of ScreenHeight the card covers before any scrolling; for example, 0.3 leaves
        /// the top 70% to the background.
        /// </summary>
        private double CardStartScreenPercentage { get; set; }

        /// <summary>
        /// Card coverage fraction up to which the background stays pinned during scrolling. The
        /// shorter constructors pass 1, meaning until the card fills the screen.
        /// </summary>
        private double CardShiftStartScreenPercentage { get; set; }

        private List<LockPointParameter> lockPoints = new List<LockPointParameter>();

        /// <summary>
        /// Creates a card scroll page.
        /// </summary>
        /// <param name="cardStartScreenPercentage">The percent of the screen that the card is expanded on load.</param>
        public CardScrollPage(double cardStartScreenPercentage)
        {
            Initialize(null, null, null, cardStartScreenPercentage, 1);
        }

        /// <summary>
        /// Creates a card scroll page.
        /// </summary>
        /// <param name="cardStartScreenPercentage">The percent of the screen that the card is expanded on load.</param>
        public CardScrollPage(View cardView, View backgroundView, View absoluteView, double cardStartScreenPercentage)
        {
            Initialize(cardView, backgroundView, absoluteView, cardStartScreenPercentage, 1);
        }

        /// <summary>
        /// Creates a card scroll page.
        /// </summary>
        /// <param name="cardStartScreenPercentage">The percent of the screen that the card is expanded on load.</param>
        /// <param name="cardShiftStartScreenPercentage">The percent of the screen the card is scrolled to the top of the screen.</param>
        public CardScrollPage(View cardView, View backgroundView,View absoluteView, double cardStartScreenPercentage, double cardShiftStartScreenPercentage)
        {
            Initialize(cardView, backgroundView, absoluteView, cardStartScreenPercentage, cardShiftStartScreenPercentage);
        }

        /// <summary>
        /// Each property assignment above already calls CreateContent, so the last call builds the
        /// tree once more.
        /// </summary>
        private void Initialize(View cardView, View backgroundView,View absoluteView, double cardStartScreenPercentage, double cardShiftStartScreenPercentage)
        {
            this.CardStartScreenPercentage = cardStartScreenPercentage;
            this.CardShiftStartScreenPercentage = cardShiftStartScreenPercentage;
            this.CardView = cardView;
            this.BackgroundView = backgroundView;
            this.FilterPillbox = absoluteView;
            this.Content = CreateContent();

        }

        public AbsoluteLayout CreateContent()
        {


            // The card sits below this block, so the block's height decides where the card starts.
            // With a screen 800 high and 0.3, the card's top is at 560 and 240 of it shows. The
            // background inside gets a full screen height of its own.
            AbsoluteLayout topAbsoluteLayout = new AbsoluteLayout() { HeightRequest = this.ScreenHeight * (1 - this.CardStartScreenPercentage) };
            this.backContentView = new ContentView() { HeightRequest = this.ScreenHeight };
            if (this.BackgroundView != null)
                this.backContentView.Content = this.BackgroundView ?? new BoxView() { Color = Color.Transparent };
            topAbsoluteLayout.Children.Add(this.backContentView);
            AbsoluteLayout.SetLayoutFlags(this.backContentView, AbsoluteLayoutFlags.None);
            AbsoluteLayout.SetLayoutBounds(this.backContentView, new Rectangle(0, 0, ScreenWidth, this.ScreenHeight));

            this.frontContentView = new ContentView();
            if (this.CardView != null)
                this.frontContentView.Content = this.CardView ?? new BoxView() { Color = Color.Transparent };

            this.emptyBox = new BoxView()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                HeightRequest = 0,
                Margin = 0
            };

            this.stackLayout = new StackLayout();
            this.stackLayout.Children.Add(topAbsoluteLayout);
            this.stackLayout.Children.Add(frontContentView);
            // AddLockPoint resizes this trailing spacer to extend the scrollable range.
            this.stackLayout.Children.Add(emptyBox);

            this.cardScrollView = new ExtendedScrollView();
            this.cardScrollView.VerticalScrollBarVisibility = ScrollBarVisibility.Never;
            this.cardScrollView.ScrollViewFinishedScrollingEvent += this.CardScrollFinishedHandler;
            this.cardScrollView.Content = this.stackLayout;
            this.cardScrollView.Scrolled += CardScrolledHandler;

            AbsoluteLayout absoluteLayout = new AbsoluteLayout();
            absoluteLayout.Children.Add(cardScrollView);

            AbsoluteLayout.SetLayoutBounds(cardScrollView, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(cardScrollView, AbsoluteLayoutFlags.All);
            if (this.FilterPillbox != null)
            {
                this._pillBoxView = new ContentView();
                this._pillBoxView.Content = this.FilterPillbox ?? new BoxView() { Color = Color.Transparent };
                absoluteLayout.Children.Add(this._pillBoxView);
                // Proportional position (0.5, 1) centers the pillbox on the bottom edge. Its size
                // is the pillbox's Width and Height as read at build time.
                AbsoluteLayout.SetLayoutBounds(this._pillBoxView, new Rectangle(0.5, 1, this.FilterPillbox.Width, this.FilterPillbox.Height));
                AbsoluteLayout.SetLayoutFlags(this._pillBoxView, AbsoluteLayoutFlags.PositionProportional);
            }
            _floatingButtonAnimation = new FloatingButtonAnimation(this.FilterPillbox, cardScrollView, this);
            return absoluteLayout;
        }
        void CardScrolledHandler(object sender, ScrolledEventArgs e)
        {
            double scrollY = e.ScrollY;

            // Converts scroll distance into the fraction of the screen the card covers. With
            // ScreenHeight 800, a start fraction of 0.3 and scrollY 200: 200 / 800 + 0.3 = 0.55.
            double cardScreenPercentage = (scrollY / this.ScreenHeight) + this.CardStartScreenPercentage;

            // Up to the shift threshold, the background moves down by exactly the scroll amount,
            // so it stays still on screen while the card slides over it. Past the threshold it
            // keeps its last position and scrolls away with the content.
            if (cardScreenPercentage <= this.CardShiftStartScreenPercentage)
            {
                AbsoluteLayout.SetLayoutFlags(this.backContentView, AbsoluteLayoutFlags.None);
                AbsoluteLayout.SetLayoutBounds(this.backContentView, new Rectangle(0, e.ScrollY, this.ScreenWidth, this.ScreenHeight));
            }

            if (this.CardView is ICardPage)
            {
                (this.CardView as ICardPage).SetTransition(cardScreenPercentage, e.ScrollY);
            }

            // Background progress is the scroll distance over the top block's height, clamped to
            // [0, 1]. With the numbers above, 200 / 560 ≈ 0.357, so the background receives 0.643
            // and 800 × 0.643 ≈ 514.
            double backgroundScreenPercentage = Math.Max(e.ScrollY / (this.ScreenHeight * (1 - CardStartScreenPercentage)), 0);
            backgroundScreenPercentage = Math.Min(backgroundScreenPercentage, 1);

            if (this.BackgroundView is ICardPage)
            {
                (this.BackgroundView as ICardPage).SetTransition(1 - backgroundScreenPercentage, this.ScreenHeight * (1.0 - backgroundScreenPercentage));
            }

            CardScrolled(scrollY, cardScreenPercentage, backgroundScreenPercentage, GetLockPointOffset(e.ScrollY));
        }

        void CardScrollFinishedHandler(object sender, ScrollViewFinishedScrollingEventArgs e)
        {
            this.ScrollToLockPoint(e.Y);
        }

        internal virtual void CardScrolled(double scrollY, double cardPercentage, double backgroundScreenPercentage, double lockpointOffset)
        {

        }

        /// <summary>
        /// Scroll distance plus the card's initial visible height, which is how far the card's top
        /// edge sits above the screen bottom; at scrollY 200 it is 200 + 240 = 440. Lock points are
        /// expressed in this unit.
        /// </summary>
        private double GetLockPointOffset(double yScroll)
        {
            return yScroll + this.ScreenHeight * this.CardStartScreenPercentage;
        }

        private void ScrollToLockPoint(double yScroll)
        {
            double yOffset = GetLockPointOffset(yScroll);
            // The first lock point, in insertion order, whose ContainsPoint accepts the offset is
            // used. If none matches, the scroll position is left alone.
            LockPointParameter lockPoint = lockPoints.FirstOrDefault(l => l.ContainsPoint(yOffset));
            if (lockPoint != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Reverses GetLockPointOffset so the card's top ends LockPoint above the
                    // screen bottom. For example, lock point 600 with a visible start height of
                    // 240 scrolls to 360, animated over 350 ms.
                    this.cardScrollView.ScrollToDuration(0, lockPoint.LockPoint - this.ScreenHeight * this.CardStartScreenPercentage, true, duration: 350);
                });
            }
        }

        public void ScrollToLockPoint()
        {
            double yOffset = GetLockPointOffset(this.cardScrollView.ScrollY);
            LockPointParameter lockPoint = lockPoints.FirstOrDefault(l => l.ContainsPoint(yOffset));

            if (lockPoint != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.cardScrollView.ScrollToDuration(0, lockPoint.LockPoint - this.ScreenHeight * this.CardStartScreenPercentage, true, duration: 350);
                });
            }
        }

        public bool AddLockPoint(LockPointParameter lockPoint)
        {
            // A lock point that overlaps a stored one is refused, and the list and spacer stay
            // unchanged.
            if (lockPoints.Any(l => l.DoLockPointParametersOverlap(lockPoint)))
            {
                return false;
            }

            lockPoints.Add(lockPoint);

            if (lockPoints.Any())
            {
                /*
                 * 1.) The intent here is when lock points are added and the sum of the lock point offset is less than the
                 *     screen height we want to calculate the required padding at the bottom of the screen in order to allow
                 *     the card to be scrolled to the lock point
                 * */
                if (GetLockPointOffset(this.emptyBox.Y) - lockPoints.Max(l => l.LockPoint) < ScreenHeight)
                {
                    // The spacer's Y is its laid-out position, so this result depends on layout
                    // having already run. Example with ScreenHeight 800, start fraction 0.3,
                    // spacer Y 872, spacing 6 and largest lock point 780: the test 872 + 240 - 780
                    // = 332 < 800 passes, emptyBoxOffset = 72, myScreenHeight = 728, and
                    // bottomSpace = 780 - 734 = 46. A largest lock point of 700 instead gives -34,
                    // which is clamped to 0.
                    double emptyBoxOffset = this.emptyBox.Y - this.ScreenHeight;
                    double myScreenHeight = this.ScreenHeight - emptyBoxOffset;
                    double bottomSpace = lockPoints.Max(l => l.LockPoint) - (myScreenHeight + this.stackLayout.Spacing);
                    this.emptyBox.HeightRequest = Math.Max(bottomSpace, 0);
                }
                else
                {
                    this.emptyBox.HeightRequest = 0;
                }
            }
            return true;
        }



        /// <summary>
        /// Returns false, removing nothing, when the given lock point is not stored. Spacer
        /// height is not recalculated after a removal.
        /// </summary>
        public bool RemoveLockPoint(LockPointParameter lockPoint)
        {
            // Lookup and removal use the list's default equality for LockPointParameter.
            if (!lockPoints.Contains(lockPoint))
            {
                return false;
            }

            lockPoints.Remove(lockPoint);

            return true;
        }
    }
}
