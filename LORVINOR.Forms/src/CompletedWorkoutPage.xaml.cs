/*
 * Shows a page whose constructors load the XAML, bind a CompletedWorkoutViewModel, hide the
 * navigation bar and keep iOS content inside the safe area; back presses close it as a modal.
 */
using LORVINOR.Utilities;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;


namespace LORVINOR.Forms
{
    public partial class CompletedWorkoutPage : ContentPageBase
    {
        public CompletedWorkoutPage()
        {
			InitializeComponent();

            BindingContext = new CompletedWorkoutViewModel(this, Dependencies.FeatureAvailability );

            HidesNavigationBar = true;

            On<iOS>().SetUseSafeArea(true);
        }

        /// <summary>
        /// Also forwards the exercise and routine IDs to the view model.
        /// </summary>
        public CompletedWorkoutPage(string exerciseID, string routineID)
        {
            InitializeComponent();

            BindingContext = new CompletedWorkoutViewModel(this, exerciseID, routineID, Dependencies.FeatureAvailability);

            HidesNavigationBar = true;

            On<iOS>().SetUseSafeArea(true);
        }

        protected override bool OnBackButtonPressed()
        {
            // The pop is not awaited; returning true marks the press handled so the default back
            // navigation does not also run.
            Navigation.PopModalAsync();

            return true;
        }

        protected override AnalyticsProperties GetAnalyticsProperties()
        {
            var analyticsProperties = base.GetAnalyticsProperties();

            var workoutPage = this.BindingContextTyped<CompletedWorkoutViewModel>();

            // A null typed binding context yields a null routine ID here.
            analyticsProperties.AddOrUpdate(Analytics.PropertyKeys.RoutineId, workoutPage?.RoutineId);

            return analyticsProperties;
        }
    }
}
