/*
 * Adds dashboard page behaviour: an overload that sets the view model's keytag flag, back-button
 * suppression, badge cleanup on disappearing, and a weekly-stats cell template. The template looks
 * up its styles through FindStyle, page resources first and then application resources.
 */
using System;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Workouts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : ContentPageBase
    {
        static readonly int FakeNavigationBarTopMargin = Device.RuntimePlatform == Device.iOS ? 0 : 8;


        /// <summary>
        /// Chains to the parameterless constructor first, which must have set BindingContext to a
        /// DashboardViewModel or the cast fails.
        /// </summary>
        public DashboardPage(bool ShowKeytagButton) : this()
        {
            ((DashboardViewModel)BindingContext).ShowKeytagButton = ShowKeytagButton;
        }


        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the page is not popped.
            return true;
        }

        protected override void OnDisappearing()
        {
            InboxButton?.Children.Remove(InboxBadge); // XamlC registers no names inside x:Array: both fields stay null
            base.OnDisappearing();
        }

        DataTemplate CreateWeeklyStatsTemplate()
        {
            // The factory runs once per created cell, so each cell gets its own frame and
            // WeeklyView.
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

        Style FindStyle(string key)
        {
            // A key found on the page wins even when its value is not a Style, yielding null
            // without checking application resources.
            if (Resources != null && Resources.TryGetValue(key, out object pageValue))
                return pageValue as Style;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                return appValue as Style;

            return null;
        }
    }
}
