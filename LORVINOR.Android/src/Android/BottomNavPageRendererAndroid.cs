/*
 * Replaces the look of a tabbed page's bottom navigation bar by painting its own background,
 * icons, titles and notification badges over the platform bar in Draw. It also hit-tests taps in
 * that strip to switch pages, and hides the bar while a soft keyboard appears to be open. The
 * element's TabBarVisibilityToggled event drives an animated hide and an instant show. The fields
 * isTabBarHidden, hideTabBarAnimation and tabBarInitialHeight carry that hide/show state between
 * the event handler, the animation-end callback and Draw.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using LORVINOR.Android.Utilities;
using LORVINOR.Forms;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;
using Typeface = Android.Graphics.Typeface;

namespace LORVINOR.Android
{
    public class BottomNavPageRendererAndroid : TabbedPageRenderer
    {
        /// <summary>
        /// Height of the bar the first time it was measured above zero; 0 means it has not been
        /// measured yet, and hide/show requests are ignored until it is set.
        /// </summary>
        private int tabBarInitialHeight;
        /// <summary>
        /// Set only when a hide animation finishes and cleared on show; while true, Draw paints
        /// nothing over the bar.
        /// </summary>
        private bool isTabBarHidden;
        /// <summary>
        /// Non-null only while a hide animation is running, so a show request can cancel it.
        /// </summary>
        private Animation hideTabBarAnimation;

        /// <summary>
        /// Badge sizes are converted from dp to pixels once, when the renderer is created.
        /// </summary>
        private float _badgeRadius = 6.5f.DpToPixels();
        private float _badgeOffsetY = 0.45f.DpToPixels();
        private float _badgeOffsetX = 4f.DpToPixels();

        public BottomNavPageRendererAndroid(Context context) : base(context)
        {
            // Clears the will-not-draw flag Android sets by default on view groups, so the custom
            // painting in Draw runs.
            SetWillNotDraw(false);
        }

        /// <summary>
        /// Moves the TabBarVisibilityToggled subscription from the old element to the new one, so
        /// only the current page drives this renderer.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.TabbedPage> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                if (e.OldElement as BottomNavPage is { } oldElement)
                {
                    oldElement.TabBarVisibilityToggled -= OnTabBarVisibilityToggled;
                }
            }

            if (e.NewElement != null)
            {
                if (e.NewElement as BottomNavPage is { } newElement)
                {
                    newElement.TabBarVisibilityToggled += OnTabBarVisibilityToggled;
                }
            }
        }

        /// <summary>
        /// Returns the measured bar height in pixels, or the fixed 196 when the bar is not found or
        /// the lookup throws (the exception is logged).
        /// </summary>
        int GetBottomBarHeight()
        {
            try
            {
                var bottombar = GetBottomBar();

                if (bottombar != null)
                    return bottombar.Height;
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
            }

            return 196;
        }

        /// <summary>
        /// Expects the first child to be a view group whose second child is the bottom navigation
        /// view; returns null if that child is some other view.
        /// </summary>
        Google.Android.Material.BottomNavigation.BottomNavigationView GetBottomBar()
        {
            var viewGroup = (ViewGroup)GetChildAt(0);
            return viewGroup.GetChildAt(1) as Google.Android.Material.BottomNavigation.BottomNavigationView;
        }

        /// <summary>
        /// Unlike GetBottomBar this uses a hard cast, so a child of another type throws, is logged,
        /// and yields null; Draw then keeps its default offsets.
        /// </summary>
        int? GetBottomBarWidth()
        {
            try
            {
                var viewGroup = (ViewGroup)GetChildAt(0);
                var bottomBar = (Google.Android.Material.BottomNavigation.BottomNavigationView)viewGroup.GetChildAt(1);

                if (bottomBar != null && bottomBar is { } bb)
                    return bb.Width;
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
            }

            return null;
        }

        /// <summary>
        /// Keyboard detection is a heuristic and picks its method by OS major version.
        /// </summary>
        private bool IsKeyboardShowing
        {
            get
            {
                if (DeviceInfo.Version.Major < 9)
                {
                    // This was working for x86 and Android 5,6,8 but not for x86_64 and Android 9
                    // Keeping it here, in case future updates will allow to detect keyboard appearing.

                    // Checks if the Keyboard<code>IsAcceptingText</code> property is set to <code>True</code>. When the Soft Keyboard is visible, this is normally <code>True</code>. It should be noted there is a race condition with this (it may be <code>True</code> even when the keyboard has dismissed), so it should be used as just part of the mechanism of detecting keyboard presence.
                    // Returns
                    //  - TRUE, if the keyboard is accepting text. Normally, this should be <code>true</code> when the soft keyboard is visible.
                    var inputMethodManager = (global::Android.Views.InputMethods.InputMethodManager)Context.GetSystemService(global::Android.Content.Context.InputMethodService);
                    return inputMethodManager.IsAcceptingText;
                }
                else
                {
                    // Treats a gap of more than 200 density-independent units between display
                    // height and this view's height as an open keyboard, e.g. (2400 - 1500) / 3 =
                    // 300 > 200.
                    return (DeviceDisplay.MainDisplayInfo.Height - Height) / DeviceDisplay.MainDisplayInfo.Density > 200;
                }
            }
        }

        /// <summary>
        /// Paints after the base drawing, so the custom bar covers whatever the platform bar drew
        /// in the same strip.
        /// </summary>
        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);

            // Nothing is painted while the keyboard is up or the bar is hidden.
            if (IsKeyboardShowing || isTabBarHidden)
                return;

            using (Paint unselectedPaint = new Paint())
            using (Paint selectedPaint = new Paint())
            using (Paint textPaint = new Paint())
            using (Paint badgePaint = new Paint())
            using (Typeface roundTextTypeface = Typeface.Create("ArchivoNarrow-Regular.ttf#Archivo Narrow Regular", TypefaceStyle.Normal))
            using (Typeface boldRoundTextTypeface = Typeface.Create("ArchivoNarrow-Bold.ttf#Archivo Narrow Bold", TypefaceStyle.Bold))
            using (Paint barBackgroundPaint = new Paint { Color = Element.BarBackgroundColor.ToAndroid() })
            {
                barBackgroundPaint.SetStyle(Paint.Style.Fill);

                var selectedPageIconColor = ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.AccentColor).ToAndroid();

                var selectedPageTitleColor = ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.Black).ToAndroid();

                selectedPaint.SetColorFilter(new PorterDuffColorFilter(selectedPageTitleColor, PorterDuff.Mode.SrcIn));

                var unselectedPageColor = global::Android.Graphics.Color.Rgb(106, 97, 113);

                unselectedPaint.SetColorFilter(new PorterDuffColorFilter(unselectedPageColor, PorterDuff.Mode.SrcIn));

                // bh is the strip height used for the background and for every vertical position
                // below.
                var bh = GetBottomBarHeight();
                var maybeBottomBarWidth = GetBottomBarWidth();
                var pagesCount = Element.Children.Count;

                using (Rect rec = new Rect(canvas.ClipBounds.Left, canvas.Height - bh, canvas.Width, canvas.Height))
                    canvas.DrawRect(rec, barBackgroundPaint);

                var titlesBottomVerticalOffset = 30;
                var imagesBottomVerticalOffset = 20;
                var notificationBadgeOverImageBottomOffset = 15;

                // Offsets shrink for narrow or short bars: a width of 500 px or less gives 15 px
                // titles, and a height of 100 px or less moves icons and titles closer to the
                // bottom edge.
                if (maybeBottomBarWidth is {} bw)
                {
                    if (bw <= 500)
                        titlesBottomVerticalOffset = 15;
                    if (bh <= 100)
                    {
                        imagesBottomVerticalOffset = 10;
                        notificationBadgeOverImageBottomOffset = 10;
                    }
                }


                // The title offset value also serves as the text size in pixels.
                textPaint.TextSize = titlesBottomVerticalOffset;
                textPaint.SetStyle(Paint.Style.Fill);
                textPaint.TextAlign = Paint.Align.Center;

                // Each page gets an equal column, e.g. Width 1080 with 4 pages gives 270 px, and
                // page 2's icon and title are centred at 2 * 270 + 135 = 675.
                var wstep = Width / pagesCount;

                for (var i = 0; i < pagesCount; i++)
                {
                    var t = Element.Children.ElementAt(i);

                    var selected = Element.CurrentPage == t;

                    // Pages whose icon cannot be loaded get neither title nor badge drawn.
                    using (var icon = Xamarin.Forms.Platform.Android.ResourceManager.GetBitmap(Resources, t.Icon))
                    {
                        if (icon != null)
                        {
                            var iconx = i * wstep + wstep / 2;
                            // The selected or unselected paint tints the icon through its SrcIn
                            // colour filter; the icon is centred in the strip and lifted by
                            // imagesBottomVerticalOffset.
                            canvas.DrawBitmap(icon, iconx - icon.Width / 2, Height - bh / 2 - icon.Height / 2 - imagesBottomVerticalOffset, selected ? selectedPaint : unselectedPaint);

                            textPaint.Color = selected ? selectedPageTitleColor : unselectedPageColor;
                            textPaint.SetTypeface(selected ? boldRoundTextTypeface : roundTextTypeface);
                            // Text is drawn with centre alignment, so the title sits horizontally
                            // under the icon centre.
                            canvas.DrawText(t.Title, iconx, Height - notificationBadgeOverImageBottomOffset, textPaint);

                            //notification
                            badgePaint.SetStyle(Paint.Style.Fill);
                            badgePaint.StrokeWidth = 0;
                            // Only TransparentNavigationPage tabs carry badges; a null count draws
                            // none, 0 draws a plain dot, and any other value draws a numbered
                            // circle.
                            if (t is TransparentNavigationPage page)
                            {
                                textPaint.SetTypeface(roundTextTypeface);
                                // Badge centre is near the icon's right edge, pulled back by
                                // _badgeOffsetX.
                                float x = iconx + (icon.Width / 2) - _badgeOffsetX;
                                if (page.NotificationBadge != null)
                                {
                                    if (page.NotificationBadge == 0)
                                    {
                                        // A dot sits near the strip's vertical middle, nudged down
                                        // by _badgeOffsetY.
                                        float y = Height - (bh / 2) + _badgeOffsetY;
                                        DrawSingleDotBadge(x, y, canvas, badgePaint);
                                    }
                                    else
                                    {
                                        // Integer division gives three quarters of the strip
                                        // height above the bottom, e.g. bh 196 gives 49 * 3 = 147
                                        // px, so the number badge sits higher than the dot.
                                        float y = Height - (bh / 4 * 3) - _badgeOffsetY;
                                        DrawNumberBadge(x, y, canvas, badgePaint, textPaint, page.NotificationBadge.ToString());
                                    }
                                }
                            }

                            icon.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the circle to the rendered text: half of the larger side of the text bounds plus
        /// TextSize / 1.8; bounds of 20 x 22 px at size 30 give (22 + 16.7) / 2 ≈ 19.3 px.
        /// </summary>
        private void DrawNumberBadge(float x, float y, Canvas canvas, Paint badgePaint, Paint textPaint, string badgeValue)
        {
            badgePaint.Color = ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.PrimaryColor).ToAndroid();
            textPaint.Color = ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.Black).ToAndroid();

            Rect bounds = new Rect();
            textPaint.GetTextBounds(badgeValue, 0, badgeValue.Length, bounds);
            float bgRadius = ((Math.Max(Math.Abs(bounds.Bottom - bounds.Top), Math.Abs(bounds.Right - bounds.Left)) + (textPaint.TextSize / 1.8f)) / 2);

            canvas.DrawCircle(x, y, bgRadius, badgePaint);
            // The text baseline is dropped 4 dp below the circle centre so the digits sit roughly
            // in its middle.
            canvas.DrawText(badgeValue, x, y + 4f.DpToPixels(), textPaint);
        }

        private void DrawSingleDotBadge(float x, float y, Canvas canvas, Paint badgePaint)
        {
            badgePaint.Color = ResourceHelper.Get<Xamarin.Forms.Color>(ResourceKeys.AccentColor).ToAndroid();
            canvas.DrawCircle(x, y, _badgeRadius, badgePaint);
        }

        /// <summary>
        /// Catches a touch-down inside the bottom strip before child views see it, unless the
        /// keyboard appears open.
        /// </summary>
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            if (ev.Action == MotionEventActions.Down && !IsKeyboardShowing)
            {
                var height = GetBottomBarHeight();

                if (ev.GetY() > Height - height)
                {
                    // Maps the x position to a column, e.g. x 700 on a 1080 px width with 4 pages
                    // gives (int)2.59 = 2.
                    int step = (int)(ev.GetX() / Width * Element.Children.Count);
                    var page = Element.Children.ElementAt(step);

                    if (page.IsEnabled)
                    {
                        Element.SelectedItem = page; // need to manage this myself because these are just container pages
                        (this.Element as ITabBarController)?.SendPageItemTapped(page);
                    }
                    // The touch is consumed even when the tapped page is disabled, so nothing
                    // beneath the strip receives it.
                    return true;
                }
            }

            return base.OnInterceptTouchEvent(ev);
        }

        /// <summary>
        /// While the keyboard appears open, the base layout is given a bottom edge extended by the
        /// bar height.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            if (IsKeyboardShowing)
            {
                base.OnLayout(changed, l, t, r, b + this.GetBottomBarHeight());
                return;
            }

            base.OnLayout(changed, l, t, r, b);
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes from the current element before disposing, so a later visibility event
            // cannot reach this renderer.
            if (this.Element as BottomNavPage is { } bottomNav)
            {
                bottomNav.TabBarVisibilityToggled -= OnTabBarVisibilityToggled;
            }

            base.Dispose(disposing);
        }

        private void OnTabBarVisibilityToggled(object sender, bool hide)
        {
            // Runs on a real state change, or on a show request while a hide animation is still
            // running and isTabBarHidden is still false.
            if (isTabBarHidden != hide || (!hide && hideTabBarAnimation != null))
            {
                var bottomBar = GetBottomBar();
                if (tabBarInitialHeight == 0 && bottomBar.Height > 0)
                {
                    tabBarInitialHeight = bottomBar.Height;
                }

                if (tabBarInitialHeight != 0)
                {
                    if (hide)
                    {
                        // With a target of 0 each animation frame sets the bar height to 0; the
                        // hidden flag is set only when the 100 ms animation ends.
                        var animation = new HideTabBarAnimation(bottomBar, 0);
                        animation.Duration = 100;
                        animation.AnimationEnd += OnHideTabBarAnimationEnd;
                        hideTabBarAnimation = animation;
                        bottomBar.StartAnimation(animation);
                    }
                    else
                    {
                        if (hideTabBarAnimation != null)
                        {
                            // The end handler is detached before cancelling so the cancelled
                            // animation cannot mark the bar hidden.
                            hideTabBarAnimation.AnimationEnd -= OnHideTabBarAnimationEnd;
                            hideTabBarAnimation.Cancel();
                            bottomBar.ClearAnimation();
                            hideTabBarAnimation = null;
                        }
                        // Restores the remembered height directly, without animation, and repaints
                        // so Draw covers the bar again.
                        var layoutParams = bottomBar.LayoutParameters;
                        layoutParams.Height = tabBarInitialHeight;
                        bottomBar.LayoutParameters = layoutParams;
                        isTabBarHidden = false;
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Marks the bar hidden, repaints so Draw skips the custom bar, and reports the state back
        /// to the element through ITabBarController.
        /// </summary>
        private void OnHideTabBarAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            e.Animation.AnimationEnd -= OnHideTabBarAnimationEnd;
            hideTabBarAnimation = null;
            isTabBarHidden = true;
            this.Invalidate();

            if (this.Element as ITabBarController is { } tabBarController)
            {
                tabBarController.IsTabBarHidden = isTabBarHidden;
            }
        }

        /// <summary>
        /// Animation that drives a view's layout height toward targetHeight by scaling it with
        /// interpolated time.
        /// </summary>
        private class HideTabBarAnimation : Animation
        {
            private readonly int targetHeight;
            private readonly View view;

            public HideTabBarAnimation(View view, int targetHeight)
            {
                this.view = view;
                this.targetHeight = targetHeight;
            }

            protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            {
                view.LayoutParameters.Height = (int)(targetHeight * interpolatedTime);
            }

            /// <summary>
            /// Returning true tells Android this animation changes the view's bounds.
            /// </summary>
            public override bool WillChangeBounds()
            {
                return true;
            }
        }
    }
}
