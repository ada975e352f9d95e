using System;
using LORVINOR.Core.Services;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Services;
using LORVINOR.Forms.Workouts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Workouts/DashboardPage.xaml")]
    public partial class DashboardPage : ContentPageBase
    {
        static readonly int FakeNavigationBarTopMargin = Device.RuntimePlatform == Device.iOS ? 0 : 8;

        public DashboardPage()
        {
            InitializeComponent();

            ControlTemplate ContentScrollViewWithSecretQr = this.Resources["ContentScrollViewWithSecretQr"] as ControlTemplate;

            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    InboxView.HomeMode = true;
                    // X and Y of 1 put it at the bottom-right; -1 sizes it to its content.
                    AbsoluteLayout.SetLayoutBounds(InboxButton, new Rectangle(1,1,-1,-1));
                    AbsoluteLayout.SetLayoutFlags(InboxButton, AbsoluteLayoutFlags.PositionProportional);
                    ContentScrollView.ControlTemplate = ContentScrollViewWithSecretQr;
                    break;
                case Device.Android:
                    DataTemplate WeeklyStatsTemplateLegacy = (DataTemplate)this.Resources["WeeklyStatsTemplateLegacy"];
                    DataTemplate MonthlyStatsTemplateLegacy = (DataTemplate)this.Resources["MonthlyStatsTemplateLegacy"];

                    WeeklyStatsTemplate = WeeklyStatsTemplateLegacy;
                    MonthlyStatsTemplate = MonthlyStatsTemplateLegacy;
                    break;
            }
        }

        /// <summary>
        /// The cast throws if InitializeComponent left a BindingContext of another type.
        /// </summary>
        public DashboardPage(bool ShowKeytagButton) : this()
        {
            ((DashboardViewModel)BindingContext).ShowKeytagButton = ShowKeytagButton;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Remove before re-adding so repeated appearances never attach the badge twice. It is
            // re-placed at offset (20, -5) each time and detached in OnDisappearing, so it is
            // attached only while the page is shown.
            if(InboxButton.Children.Contains(InboxBadge))
            {
                InboxButton.Children.Remove(InboxBadge);
            }
            InboxButton.Children.Add(InboxBadge, new Point(20, -5));

            // Only replaces the first row, and only when the bar has at least two rows: 0 on iOS,
            // 8 on Android.
            if (FakeNavigationBar != null && FakeNavigationBar.RowDefinitions.Count > 1)
                FakeNavigationBar.RowDefinitions[0] = new RowDefinition { Height = FakeNavigationBarTopMargin };
        }

        /// <summary>
        /// Returning true consumes the hardware back press, so this page stays put.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        protected override void OnDisappearing()
        {
            InboxButton.Children.Remove(InboxBadge);
            base.OnDisappearing();
        }

        DataTemplate CreateWeeklyStatsTemplate()
        {
            return new DataTemplate(() =>
            {
                var weeklyFrame = new ExtendedFrame
                {
                    Style = FindStyle("ActivityFrameStyle"),
                    AutomationId = "WeeklyViewFrame",
                    Content = new WeeklyView()
                };

                var activityContentView = new ContentView
                {
                    Style = FindStyle("ActivityContentViewStyle"),
                    Content = weeklyFrame
                };

                return new ViewCell { View = activityContentView };
            });
        }

        /// <summary>
        /// Page resources take precedence over application resources. Returns null when the key is
        /// missing or holds no Style.
        /// </summary>
        Style FindStyle(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object pageValue))
                return pageValue as Style;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                return appValue as Style;

            return null;
        }
    }
}
