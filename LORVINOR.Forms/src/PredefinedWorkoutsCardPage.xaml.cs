/*
 * Manages a card-scrolling page of predefined workouts. Once the page first really appears, it
 * computes two lock points from the grid's absolute row heights, the content stack's Y position
 * and the navigation insets. On each scroll, non-Android platforms stretch the dynamic background
 * when it is pulled past the status bar. The offset between the lock points fades the background
 * box and switches the navigation bar from transparent with light text to a light background with
 * purple text. Fading is skipped until the lock points exist.
 */
using System;
using System.ComponentModel;
using LORVINOR.Core;
using LORVINOR.Core.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    [Tutorial("PredefinedWorkoutsPage", "SuppressTutorialForPredefinedWorkouts", "Tutorial_Workouts")]
    public partial class PredefinedWorkoutsCardPage : CardScrollPage
    {
        public Color Purple => (Color)ResourceHelper.Get(ResourceKeys.Global_Colors_PFPurple);

        bool hasWhiteBackgroundColor;
        bool alreadyAppeared;
        double topYLockPoint;
        double bottomYLockPoint;
        PredefinedWorkoutsViewModel viewModel;

        /// <summary>
        /// The 0.65 matches the screen-height fraction used for the bottom lock point.
        /// </summary>
        public PredefinedWorkoutsCardPage() : base(0.65)
        {
            // -1 marks the lock points as not yet computed; CardScrolled checks it before fading.
            this.topYLockPoint = -1.0;

            InitializeComponent();

            viewModel = new PredefinedWorkoutsViewModel(this, Dependencies.GALDALINServices, Dependencies.Get<IEssentialsService>(), Dependencies.FeatureAvailability);
            BindingContext = viewModel;
            predefinedContentView.BindingContext = viewModel;

            viewModel.PropertyChanged += ViewModel_PropertyChanged;
            HasTranslucentNavigationBar = true;
            NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight);
            NavigationBarBGColor = Color.Transparent;
            hasWhiteBackgroundColor = false;

            AutomationId = "PredefinedWorkoutsCardPage";
        }

        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only DisplayError changes matter here. The update is posted to the main thread, and
            // the page stops taking touches while an error is shown.
            if (e.PropertyName == nameof(viewModel.DisplayError))
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.InputTransparent = ((PredefinedWorkoutsViewModel)sender).DisplayError;
                });
            }
        }

        // Have to do this late to get the proper Y geometry of the view
        void SetupLockPoints()
        {
            // Sums only absolute row heights but adds RowSpacing once per row. For example, rows
            // of 40 absolute, star and 60 absolute with spacing 6 give 40+6+6+60+6 = 118.
            var gridHeight = 0.0;
            foreach (RowDefinition row in CardGrid.RowDefinitions)
            {
                if (row.Height.IsAbsolute)
                {
                    gridHeight += row.Height.Value;
                }
                gridHeight += CardGrid.RowSpacing;
            }
            var navHeight = RefreshWindowInsets().Top + GetNavigationBarHeight();
            // The top lock sits one screen below the content stack plus the grid rows, less the
            // space taken by the status inset and the navigation bar.
            topYLockPoint = ScreenHeight + predefinedContentView.GetStackY() + gridHeight - navHeight;
            var topLock = new LockPointParameter(topYLockPoint, topYLockPoint, ScreenHeight * 0.8);
            bottomYLockPoint = ScreenHeight * 0.65;
            var bottomLock = new LockPointParameter(bottomYLockPoint, -ScreenHeight, ScreenHeight * 0.8);
            AddLockPoint(topLock);
            AddLockPoint(bottomLock);
            ScrollToLockPoint();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Until a real appearance happens, nothing is set up, so the lock-point geometry is
            // read only once layout is valid.
            if (!PageActuallyAppeared)
            {
                return; 
            }
            // Setup runs once, while the error-driven input block is reapplied on every
            // appearance.
            if (!alreadyAppeared)
            {
                if (Device.RuntimePlatform.Equals("Android"))
                {
                    UpdateDynamicContentBounds(0.0);
                }
                alreadyAppeared = true;
                NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight);
                NavigationBarBGColor = Color.Transparent;
                SetupLockPoints();
            }
            InputTransparent = viewModel.DisplayError;
        }

        void UpdateDynamicContentBounds(double stretchOffset)
        {
            // Position is proportional (0,0 is the top-left), while size is absolute: full width
            // and half the height plus any stretch.
            AbsoluteLayout.SetLayoutFlags(DynamicContent, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(DynamicContent, new Rectangle(0.0, 0.0, Width, Height * 0.5 + stretchOffset));
        }

        internal override void CardScrolled(double scrollY, double cardPercentage, double backgroundPercentage, double lockpointOffset)
        {
            base.CardScrolled(scrollY, cardPercentage, backgroundPercentage, lockpointOffset);

            // Android does a real pull for the backgrounmd, not need to do a stretch
            if (!Device.RuntimePlatform.Equals("Android"))
            {
                var statusHeight = RefreshWindowInsets().Top;
                // A pull beyond the status bar becomes stretch. For example, scrollY -80 with a 20
                // inset gives 60; scrollY -10 gives 0.
                var stretchOffset = scrollY + statusHeight < 0 ? (-1.0 * scrollY) - statusHeight : 0.0;

                // Bounds are only rewritten when this difference exceeds 0.1, to avoid a re-layout
                // on every scroll event.
                if (Math.Abs(AbsoluteLayout.GetLayoutBounds(DynamicContent).Height - (Height * 0.5) + stretchOffset) > 0.1)
                {
                    UpdateDynamicContentBounds(stretchOffset);
                }
            }

            if (topYLockPoint > -1)
            {
                // There are two consecutive bands. The box fades in from the bottom lock to 100
                // below the top lock, then the navigation bar fades over the last 100. With bottom
                // 520 and top 900, an offset of 850 gives the bar 0.5.
                var startFade = bottomYLockPoint;
                var endFade = topYLockPoint - 100.0;
                var opacity = GetOpacity(startFade, endFade, lockpointOffset);
                BackgroundBoxView.Opacity = opacity;

                startFade = endFade;
                endFade = topYLockPoint;
                opacity = GetOpacity(startFade, endFade, lockpointOffset);

                if (opacity > 0)
                {
                    NavigationBarTextColor = Purple.MultiplyAlpha(opacity);
                    // The flag keeps the background from being reset on every scroll event, while
                    // the text alpha still tracks each change.
                    if (!hasWhiteBackgroundColor)
                    {
                        NavigationBarBGColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_Background_Light);
                        hasWhiteBackgroundColor = true;
                    }
                }
                else
                {
                    if (hasWhiteBackgroundColor)
                    {
                        NavigationBarBGColor = Color.Transparent;
                        NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight);
                        hasWhiteBackgroundColor = false;
                    }
                }
            }
        }

        private double GetOpacity(double startFade, double endFade, double offset)
        {
            // Clamps to 0 below the start and 1 above the end, and is linear in between: start
            // 800, end 900, offset 825 gives 0.25.
            if (offset < startFade)
            {
                return 0.0;
            }
            else if (offset > endFade)
            {
                return 1.0;
            }
            else
            {
                return (offset - startFade) / (endFade - startFade);
            }
        }
    }
}
