/*
 * Page that binds a workout view model, starts its detailed-routine load in the background, sets a
 * transparent navigation bar, and adds the routine ID to analytics.
 */
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static LORVINOR.Core.Analytics;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GALDALINWorkoutPage:ContentPageBase
    {
        public GALDALINWorkoutPage(GALDALINWorkoutViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
            // Not awaited, so the constructor returns and the page can appear before the routine
            // finishes loading.
            Task.Run(viewModel.LoadDetailedRoutine);
            HidesNavigationBar = false;
            HasTranslucentNavigationBar = true;
            NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight);
            NavigationBarBGColor = Color.Transparent;
        }

        protected override AnalyticsProperties GetAnalyticsProperties()
        {
            var analyticsBase = base.GetAnalyticsProperties();
            // The ID is null when the binding context is not a GALDALINWorkoutViewModel.
            analyticsBase.AddOrUpdate(PropertyKeys.RoutineId, this.BindingContextTyped<GALDALINWorkoutViewModel>()?.ID);
            return analyticsBase;
        }
    }
}
