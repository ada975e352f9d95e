/*
 * Builds a Xamarin.Forms page whose view model gets the page itself plus localization, services,
 * feature-availability, resource and membership-upgrade dependencies.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Upgrade;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.LiveWorkouts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiveWorkoutsPage : ContentPageBase
    {
        public LiveWorkoutsPage()
        {
            // The binding context is assigned before InitializeComponent, so the bindings the XAML
            // creates already have this view model when they are built.
            BindingContext = new LiveWorkoutsViewModel(this, Dependencies.Localize, Dependencies.GALDALINServices, Dependencies.FeatureAvailability, Dependencies.Get<Resources.IResourceService>(), Dependencies.Get<Forms.Upgrade.IMembershipUpgradeHandler>());
            InitializeComponent();

        }
    }
}
