/*
 * Displays a workout's information bound to the given view model, starts loading its detailed
 * routine, and shows a visible, translucent, transparent navigation bar with light text. The
 * page's analytics also record the routine ID.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Core;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformationalWorkoutPage : ContentPageBase
    {
        public InformationalWorkoutPage(GALDALINWorkoutViewModel viewModel) : base()
        {
            InitializeComponent();
            BindingContext = viewModel;
            // Runs on a background task and is not awaited, so the constructor returns before the
            // routine has loaded.
            Task.Run(viewModel.LoadDetailedRoutine);
            HidesNavigationBar = false;
            HasTranslucentNavigationBar = true;
            NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight);
            NavigationBarBGColor = Color.Transparent;
        }

        protected override AnalyticsProperties GetAnalyticsProperties()
        {
            var props = base.GetAnalyticsProperties();
            // The null-conditional makes RoutineId null when no typed view model is returned.
            props.AddOrUpdate(LORVINOR.Core.Analytics.PropertyKeys.RoutineId, this.BindingContextTyped<GALDALINWorkoutViewModel>()?.ID);
            return props;
        }
    }
}
