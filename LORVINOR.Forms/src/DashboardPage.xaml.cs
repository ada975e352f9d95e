/*
 * Hosts a dashboard that stacks an inbox view, a scanner view and a carousel of widgets inside one
 * vertical scroll view, with a tab control kept in step with the scroll position. The constructor
 * sizes the carousel from the main page height and window insets, builds the view model and maps
 * widget view model types to templates. The carousel's items are bound only once it is visible.
 * Tab taps scroll to the matching view through SetScrollViewPosition, and user scrolling
 * highlights the tab of the view under the viewport's middle. The shared _isAnimationRunning flag
 * stops these two paths from acting on each other during a programmatic scroll.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class DashboardPage : ContentPageBase
    {
        /// <summary>
        /// Set while SetScrollViewPosition runs. While it is set, a second tab scroll,
        /// ScrollToTopAsync and scroll-driven tab updates are all skipped.
        /// </summary>
        private bool _isAnimationRunning;
        private DashboardViewModel viewModel;
        private double lastAllocatedHeight;
        /// <summary>
        /// Positions match tab indices: 0 is the inbox, 1 the scanner, 2 the carousel.
        /// SetScrollViewPosition indexes it by tab index, and OnContentScrollViewScrolled maps a
        /// view back to its tab with IndexOf.
        /// </summary>
        private readonly List<View> _tabControlledViews = new List<View>();

        public DataTemplateSelector CarouselTemplateSelector { get; private set; }

        public DashboardPage()
        {
            const string label = "DashboardPageConstructor";
            PerformanceProfiler.Start(label);

            // Height reserved for the expander below the carousel, chosen per platform.
            var expanderHeight = Device.RuntimePlatform.Equals("Android") ? 220 : 190;
            var carouselHeightOffset = LastKnownGlobalWindowInsets.VerticalThickness + expanderHeight;
            // Example: main page height 800, vertical insets 60 on Android gives 800 - (60 + 220)
            // = 520. This relies on MainPage already having a height when this page is
            // constructed.
            var carouselHeight = Xamarin.Forms.Application.Current.MainPage.Height - carouselHeightOffset;

            PerformanceProfiler.Checkpoint(label, "CarouselHeight calculated");

            InitializeComponent();
            // XamlC sets no field for a name inside the tab items' x:Array: the inbox tab's layout and badge come from the tab.
            InboxButton = (AbsoluteLayout)TabbedControl.Items[0].CustomContent;
            // First throws if the tab's layout holds no CountIndicator.
            InboxBadge = InboxButton.Children.OfType<CountIndicator>().First();
            
            PerformanceProfiler.Checkpoint(label, "UI Initialized");

            viewModel = new DashboardViewModel
                        (
                            page: this,
                            galdalinService: Dependencies.GALDALINServices,
                            userManager: Dependencies.UserManager,
                            featureAvailability: Dependencies.FeatureAvailability,
                            appInboxService: Dependencies.AppInboxService,
                            watchService: Dependencies.Get<IWatchService>(),
                            appConfiguration: AppConfiguration.Current,
                            deepLinkService: Dependencies.DeepLinkService,
                            deviceService: Dependencies.DeviceService,
                            resourceService: Dependencies.Get<IResourceService>(),
                            keyboardHelperService: Dependencies.KeyboardHelperService,
                            permissionService: Dependencies.Get<IPermissionService>()
                        )
            {
                CarouselHeight = carouselHeight,
                CarouselWidth = DeviceDisplay.MainDisplayInfo.Width
            };

            BindingContext = viewModel;
            PerformanceProfiler.Checkpoint(label, "ViewModels Initialized");

            // Built after InitializeComponent, which builds the page's resources the templates use. Items
            // are matched by their view model type.
            CarouselTemplateSelector = new ViewModelToDataTemplateMapping(
                new Dictionary<Type, DataTemplate> {
                    { typeof(WeeklyViewViewModel), CreateWeeklyStatsTemplate()},
                    { typeof(DashboardBarGraphViewModel), new DataTemplate(LoadDataTemplate)}
                });

            // One handler covers both carousel index changes and visibility changes.
            Carousel.PropertyChanged += CarouselPropertyChanged;
            RefreshWindowInsets();

            // Added in tab order; see _tabControlledViews.
            _tabControlledViews.Add(InboxView);
            _tabControlledViews.Add(ScannerView);
            _tabControlledViews.Add(Carousel);

            PerformanceProfiler.Checkpoint(label, "Constructor finished");
        }

        private async void CarouselPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(Carousel.CurrentIndex)))
            {
                // Saved so LoadCarouselIfNecessary can restore the position if the items are bound
                // again later.
                viewModel.CarouselPosition = Carousel.CurrentIndex;

                // The dashboard tutorial is considered only when the user reaches the second
                // carousel item.
                if (Carousel.CurrentIndex == 1)
                {
                    var tutorialAttribute = new TutorialAttribute("DashboardPage", "SuppressTutorialForDashboard", "Tutorial_Dashboard");
                    await DisplayPageTutorialIfAppropriate(tutorialAttribute);
                }
            }
            else if (e.PropertyName.Equals(nameof(IsVisible)))
            {
                // Queued on the main thread instead of running inside the change notification,
                // because loading sets further carousel properties.
                Device.BeginInvokeOnMainThread(() => LoadCarouselIfNecessary());
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The inbox badge that OnDisappearing (DashboardPage.NavigationAndWeeklyStats.cs) takes off is put back, as that piece's OnAppearing did.
            if (InboxButton.Children.Contains(InboxBadge))
            {
                InboxButton.Children.Remove(InboxBadge);
            }
            // Removing the badge first keeps it from being added twice. It is placed at (20, -5)
            // in the absolute layout, just above the button's top edge.
            InboxButton.Children.Add(InboxBadge, new Point(20, -5));

            // Covers a carousel that is already visible; a carousel that becomes visible later is
            // loaded through the IsVisible notification.
            LoadCarouselIfNecessary();

            // Let the widgets in the ViewModel know that they're appearing again
            // (so they can refresh their data if necessary) 
            if (Carousel?.ItemsSource is System.Collections.IEnumerable widgets)
            {
                // Only widgets implementing IViewAppearanceDelegate are told. Nothing is notified
                // while ItemsSource is still null.
                foreach (var widget in widgets.OfType<IViewAppearanceDelegate>())
                {
                    widget.OnAppearing();
                }
            }
        }

        private void LoadCarouselIfNecessary()
        {
            // A null ItemsSource marks the carousel as unloaded, so binding happens once. A hidden
            // carousel stays unbound until it is shown.
            if (Carousel.IsVisible && Carousel.ItemsSource is null)
            {
                // The template selector goes in before the items so each item is built with its
                // mapped template. The saved index is restored only after the items exist.
                Carousel.ItemTemplate = CarouselTemplateSelector;
                Carousel.ItemsSource = viewModel.CarouselItems;
                Carousel.CurrentIndex = viewModel.CarouselPosition;
            }
        }

        protected override void OnWindowInsetsChanged(Thickness inset)
        {
            // Keeps the fake bar's content below the top inset plus a fixed margin.
            FakeNavigationBar.Padding = new Thickness(0, inset.Top + FakeNavigationBarTopMargin, 0, 0);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            var tabbed = Parent as TransparentNavigationPage;

            // If the parent is not a TransparentNavigationPage, tabbed is null, this comparison is
            // true and the method returns.
            if (this != tabbed?.CurrentPage)
            {
                return;
            }

            // Comparing truncated values ignores changes smaller than one unit.
            if ((int)lastAllocatedHeight != (int)height)
            {
                lastAllocatedHeight = height;
            }
        }

        public async Task SetScrollViewPosition(int viewIndex)
        {
            if (!_isAnimationRunning)
            {
                _isAnimationRunning = true;
                // viewIndex must be 0 to 2, matching _tabControlledViews.
                var view = _tabControlledViews[viewIndex];

                // A hidden target leaves the tab selection and scroll position unchanged.
                if (view.IsVisible)
                {
                    TabbedControl.SetTabItemSelected(viewIndex);
                    await ScrollToViewAsync(view);
                }

                _isAnimationRunning = false;
            }
        }

        public async Task ScrollToTopAsync()
        {
            if (!_isAnimationRunning)
            {
                // The tab selection is cleared only after the animated scroll completes.
                await ContentScrollView.ScrollToAsync(0, 0, true);
                TabbedControl.ClearSelection();
            }
        }

        private void OnContentScrollViewScrolled(object sender, ScrolledEventArgs e)
        {
            if (!_isAnimationRunning)
            {
                var visibleView = GetCurrentView(e);

                if (visibleView != null)
                {
                    // Views are mapped back to tab indices by their position in
                    // _tabControlledViews.
                    TabbedControl.SetTabItemSelected(_tabControlledViews.IndexOf(visibleView));
                }
                else
                {
                    TabbedControl.ClearSelection();
                }
            }
        }

        private async Task ScrollToViewAsync(View view)
        {
            var position = ScrollToPosition.Start;

            if (Device.RuntimePlatform == Device.iOS)
            {
                // On iOS use native GetScrollPositionForElement method
                var iosHorizontalPosition = ContentScrollView.GetScrollPositionForElement(view, position);
                // Subtracts the view's left margin from the computed X before scrolling.
                iosHorizontalPosition.X = iosHorizontalPosition.X - view.Margin.Left;

                // Last visible view
                var lastView = ContentStackLayout.Children.Last(v => v.IsVisible);

                // Maximum scrolled position
                var maxHeight = lastView.Bounds.Bottom + lastView.Margin.Bottom;
                var visibleViewBottom = iosHorizontalPosition.Y + ContentScrollView.Height;
                // Example: target Y 900 with a scroll view height of 600 gives a visible bottom of
                // 1500. If the last view ends at 1300, the excess is 200, so the target becomes
                // 700 and the scroll stops at the content end.
                var maximumDiff = visibleViewBottom - maxHeight;

                double scrollToVerticalPosition;
                if (maximumDiff > 0)
                {
                    scrollToVerticalPosition = iosHorizontalPosition.Y - maximumDiff;
                }
                else if (iosHorizontalPosition.Y < 0)
                {
                    // A negative target is clamped to the top.
                    scrollToVerticalPosition = 0;
                }
                else
                {
                    scrollToVerticalPosition = iosHorizontalPosition.Y;
                }

                // Moves of less than one unit are skipped.
                if (Math.Abs(ContentScrollView.ScrollY - scrollToVerticalPosition) >= 1)
                {
                    await ContentScrollView.ScrollToAsync(iosHorizontalPosition.X, scrollToVerticalPosition, true);
                }
            }
            else
            {
                // Other platforms let Xamarin.Forms work out the element's position.
                await ContentScrollView.ScrollToAsync(view, position, true);
            }
        }

        private View GetCurrentView(ScrolledEventArgs e)
        {
            // Calculate middle position of scrollview
            var point = e.ScrollY + ContentScrollView.Height / 2;

            // Last visible view
            var lastView = ContentStackLayout.Children.Last(v => v.IsVisible);

            // Maximum scrolled position
            var visibleViewBottom = e.ScrollY + ContentScrollView.Height;
            var maxHeight = lastView.Bounds.Bottom + lastView.Margin.Bottom;
            // Example: ScrollY 700 with height 600 gives a bottom of 1300. A last view ending at
            // 1300.4 differs by 0.4, so it is returned even if the midpoint lies in an earlier
            // view. This lets the last tab be selected when that view is too short to reach the
            // middle.
            var maximumDiff = Math.Abs(visibleViewBottom - maxHeight);

            // Setting last tab as selected when the 
            // scroll position is at the bottom of dashboard
            if (maximumDiff < 1)
            {
                // Otherwise the result is the first visible child after the header that spans the
                // midpoint (ScrollY plus half the height), or null when the midpoint falls in a
                // gap between views.
                return lastView;
            }

            // Skip 1 because we are ignoring headerContainer
            return ContentStackLayout.Children.Skip(1)
                                              .FirstOrDefault(view => view.IsVisible && view.Y < point && view.Bounds.Bottom > point);
        }

        private async void OnTabSelected(object sender, int e)
        {
            // e is the tapped tab's index.
            await SetScrollViewPosition(e);
        }
    }
}
