using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Core.Extensions;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The base of the app's pages: the navigation bar settings the renderers read, the commands
    /// the view models bind to the page's life cycle, screen tracking, window insets and tutorials.
    /// </summary>
    public class ContentPageBase : ContentPage, ICleanupable
    {
        #region Bindable Properties

        public static readonly BindableProperty NavigationBarTextColorProperty = BindableProperty.Create(nameof(NavigationBarTextColor), typeof(Color), typeof(ContentPageBase), Color.Default);
        public static readonly BindableProperty NavigationBarBGColorProperty = BindableProperty.Create(nameof(NavigationBarBGColor), typeof(Color), typeof(ContentPageBase), Color.Default);
        public static readonly BindableProperty HidesNavigationBarProperty = BindableProperty.Create(nameof(HidesNavigationBar), typeof(bool), typeof(ContentPageBase), false,
            propertyChanged: (bindable, oldValue, newValue) => NavigationPage.SetHasNavigationBar((Page)bindable, !(bool)newValue));
        public static readonly BindableProperty HasTranslucentNavigationBarProperty = BindableProperty.Create(nameof(HasTranslucentNavigationBar), typeof(bool), typeof(ContentPageBase), false);
        public static readonly BindableProperty BackButtonIconSourceProperty = BindableProperty.Create(nameof(BackButtonIconSource), typeof(string), typeof(ContentPageBase), null);
        public static readonly BindableProperty BeforeAppearingCommandProperty = BindableProperty.Create(nameof(BeforeAppearingCommand), typeof(ICommand), typeof(ContentPageBase));
        public static readonly BindableProperty AppearingCommandProperty = BindableProperty.Create(nameof(AppearingCommand), typeof(ICommand), typeof(ContentPageBase));
        public static readonly BindableProperty BeforeDisappearingCommandProperty = BindableProperty.Create(nameof(BeforeDisappearingCommand), typeof(ICommand), typeof(ContentPageBase));
        public static readonly BindableProperty DisappearingCommandProperty = BindableProperty.Create(nameof(DisappearingCommand), typeof(ICommand), typeof(ContentPageBase));
        public static readonly BindableProperty NavigationBarBackButtonClickedCommandProperty = BindableProperty.Create(nameof(NavigationBarBackButtonClickedCommand), typeof(ICommand), typeof(ContentPageBase));
        public static readonly BindableProperty StartColorProperty = BindableProperty.Create(nameof(StartColor), typeof(Color), typeof(ContentPageBase), Color.Default,
            propertyChanged: (bindable, oldValue, newValue) => ((ContentPageBase)bindable).UpdateGradientBackground());
        public static readonly BindableProperty EndColorProperty = BindableProperty.Create(nameof(EndColor), typeof(Color), typeof(ContentPageBase), Color.Default,
            propertyChanged: (bindable, oldValue, newValue) => ((ContentPageBase)bindable).UpdateGradientBackground());

        public Color StartColor
        {
            get => (Color)GetValue(StartColorProperty);
            set => SetValue(StartColorProperty, value);
        }

        public Color EndColor
        {
            get => (Color)GetValue(EndColorProperty);
            set => SetValue(EndColorProperty, value);
        }

        // The page's background runs from StartColor at the top to EndColor at the bottom.
        void UpdateGradientBackground()
        {
            Background = new LinearGradientBrush(new GradientStopCollection { new GradientStop(StartColor, 0), new GradientStop(EndColor, 1) }, new Point(0, 0), new Point(0, 1));
        }

        public Color NavigationBarTextColor
        {
            get => (Color)GetValue(NavigationBarTextColorProperty);
            set => SetValue(NavigationBarTextColorProperty, value);
        }

        public Color NavigationBarBGColor
        {
            get => (Color)GetValue(NavigationBarBGColorProperty);
            set => SetValue(NavigationBarBGColorProperty, value);
        }

        public bool HidesNavigationBar
        {
            get => (bool)GetValue(HidesNavigationBarProperty);
            set => SetValue(HidesNavigationBarProperty, value);
        }

        public bool HasTranslucentNavigationBar
        {
            get => (bool)GetValue(HasTranslucentNavigationBarProperty);
            set => SetValue(HasTranslucentNavigationBarProperty, value);
        }

        public string BackButtonIconSource
        {
            get => (string)GetValue(BackButtonIconSourceProperty);
            set => SetValue(BackButtonIconSourceProperty, value);
        }

        public ICommand BeforeAppearingCommand
        {
            get => (ICommand)GetValue(BeforeAppearingCommandProperty);
            set => SetValue(BeforeAppearingCommandProperty, value);
        }

        public ICommand AppearingCommand
        {
            get => (ICommand)GetValue(AppearingCommandProperty);
            set => SetValue(AppearingCommandProperty, value);
        }

        public ICommand BeforeDisappearingCommand
        {
            get => (ICommand)GetValue(BeforeDisappearingCommandProperty);
            set => SetValue(BeforeDisappearingCommandProperty, value);
        }

        public ICommand DisappearingCommand
        {
            get => (ICommand)GetValue(DisappearingCommandProperty);
            set => SetValue(DisappearingCommandProperty, value);
        }

        public ICommand NavigationBarBackButtonClickedCommand
        {
            get => (ICommand)GetValue(NavigationBarBackButtonClickedCommandProperty);
            set => SetValue(NavigationBarBackButtonClickedCommandProperty, value);
        }

        #endregion

        /// <summary>
        /// The view models pop the page when this is raised; the argument says whether to animate.
        /// </summary>
        public EventHandler<bool> PageNeedsDismissal;

        /// <summary>
        /// The insets the window reported last, shared by all pages.
        /// </summary>
        public static Thickness LastKnownGlobalWindowInsets { get; set; }

        /// <summary>
        /// The screen name sent to analytics instead of the class name.
        /// </summary>
        public string ScreenNameForTrackingOverride { get; set; }

        /// <summary>
        /// True between OnAppearing and OnDisappearing.
        /// </summary>
        public bool IsVisibleOnScreen { get; private set; }

        /// <summary>
        /// Whether the page is really shown: pages check it in OnAppearing, after the base call.
        /// </summary>
        public bool PageActuallyAppeared => IsVisibleOnScreen;

        /// <summary>Binds the property to a path of the binding context.</summary>
        protected void SetBinding(BindableProperty targetProperty, string path) => SetBinding(targetProperty, new Binding(path));

        // The registered services, read from Dependencies on every access, under the names the pages use.
        protected static IStateMachine StateMachine => Dependencies.StateMachine;
        protected static IPFX GALDALINServices => Dependencies.GALDALINServices;
        protected static LORVINOR.OSDepend.INativeUIService NativeUIService => Dependencies.NativeUIService;
        protected static LORVINOR.OSDepend.IShareService ShareService => Dependencies.ShareService;
        protected static IUserManager UserManager => Dependencies.UserManager;

        #region Life cycle

        protected override void OnAppearing()
        {
            BeforeAppearing();
            Execute(BeforeAppearingCommand);

            base.OnAppearing();

            IsVisibleOnScreen = true;
            RefreshWindowInsets();
            var screenName = ScreenNameForTrackingOverride ?? GetType().Name;
            var properties = GetAnalyticsProperties();
            properties.AddOrUpdate(Analytics.PropertyKeys.ScreenName, screenName);
            Analytics.Current.TrackScreen(screenName, properties);
            Execute(AppearingCommand);
        }

        protected override void OnDisappearing()
        {
            BeforeDisappearing();
            Execute(BeforeDisappearingCommand);

            base.OnDisappearing();

            IsVisibleOnScreen = false;
            Execute(DisappearingCommand);
        }

        protected virtual void BeforeAppearing()
        {
        }

        protected virtual void BeforeDisappearing()
        {
        }

        /// <summary>
        /// Called when the page comes back as the selected tab of the bottom bar.
        /// </summary>
        public virtual void OnAppearTabBarScreen()
        {
        }

        /// <summary>
        /// Android does not raise Appearing for a page shown again by a tab switch, so the bottom
        /// bar raises it here.
        /// </summary>
        public void ForceAndroidOnAppearing()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                SendAppearing();
            }
        }

        /// <summary>
        /// Releases what the page holds once it has left the navigation stack.
        /// </summary>
        public virtual void OnPageCleanup()
        {
            (BindingContext as ViewModelBase)?.OnPageCleanup();
        }

        public void Cleanup()
        {
            OnPageCleanup();
        }

        /// <summary>
        /// Raised by the navigation renderer when the page is popped by its back button.
        /// </summary>
        public void SendNavigationBarBackButtonClicked()
        {
            NavigationBarBackButtonClicked(new NavBarBackButtonClickArgs());
        }

        protected virtual void NavigationBarBackButtonClicked(NavBarBackButtonClickArgs args)
        {
            Execute(NavigationBarBackButtonClickedCommand, args);
        }

        #endregion

        #region Analytics

        protected virtual AnalyticsProperties GetAnalyticsProperties()
        {
            return new AnalyticsProperties();
        }

        #endregion

        #region Window insets

        /// <summary>
        /// Applies the last known window insets to the page again and returns them.
        /// </summary>
        public Thickness RefreshWindowInsets()
        {
            var inset = LastKnownGlobalWindowInsets;
            OnWindowInsetsChanged(inset);
            return inset;
        }

        /// <summary>
        /// Height of the page's navigation bar: none when the page hides it.
        /// </summary>
        public double GetNavigationBarHeight()
        {
            return HidesNavigationBar ? 0 : LORVINOR.CrossCutting.Extensions.Device.NavigationBarHeight;
        }

        /// <summary>
        /// Keeps the page's content inside the insets, unless the navigation bar is translucent
        /// and the content runs beneath it.
        /// </summary>
        protected virtual void OnWindowInsetsChanged(Thickness inset)
        {
            Padding = HasTranslucentNavigationBar ? new Thickness(inset.Left, 0, inset.Right, inset.Bottom) : inset;
        }

        #endregion

        #region Orientation and tutorials

        public void RequestOrientation(OrientationRequestArgs orientation)
        {
            (Application.Current as App)?.RequestOrientation(orientation);
        }

        /// <summary>
        /// Hands a deep link to the page's view model; false when it has none.
        /// </summary>
        public virtual Task<bool> HandleLink(LinkIntent data) => (BindingContext as ViewModelBase)?.HandleLink(data) ?? Task.FromResult(false);

        /// <summary>
        /// Called as the page's size is allocated, with the orientation that the new size gives.
        /// </summary>
        public virtual void OnOrientationChanged(Xamarin.Essentials.DisplayOrientation orientation, double width, double height)
        {
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            OnOrientationChanged(width > height ? Xamarin.Essentials.DisplayOrientation.Landscape : Xamarin.Essentials.DisplayOrientation.Portrait, width, height);
        }

        /// <summary>
        /// Shows the tutorial modally when its attribute says it should be shown, and records that
        /// it was.
        /// </summary>
        public async Task DisplayPageTutorialIfAppropriate(TutorialAttribute tutorial)
        {
            if (tutorial == null || !tutorial.ShouldDisplay())
            {
                return;
            }

            // shown above the pages, as its dismissal (TutorialViewModel: HideGlobalOverlay) takes it away
            NativeUIService.ShowGlobalOverlay(new TutorialPage(tutorial.TutorialPageResourceIds));
            await TutorialAttribute.LogTutorialWasShown(tutorial.TutorialId);
        }

        #endregion

        private static void Execute(ICommand command, object parameter = null)
        {
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
