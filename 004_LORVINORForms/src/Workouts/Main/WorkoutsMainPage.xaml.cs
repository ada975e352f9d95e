using LORVINOR.Core;
using TinyIoC;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Workouts.Main
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkoutsMainPage : ContentPageBase
    {
        public WorkoutsMainPage()
        {
            InitializeComponent();
            // a transparent navigation bar
            TransparentNavigationPage.SetBackgroundColor(this, Xamarin.Forms.Color.Transparent);
            // The view model receives this page itself along with the shared services, and the
            // page's XAML bindings resolve against it.
            BindingContext = new WorkoutsMainViewModel(
                pageBase: this,
                featureAvailability: Dependencies.FeatureAvailability,
                userManager: Dependencies.UserManager,
                galdalin: Dependencies.GALDALINServices
                );
        }
    }
}
