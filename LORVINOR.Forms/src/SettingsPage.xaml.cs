/*
 * Builds the settings page and binds it to a view model that receives this page and an optional
 * wearables service.
 */
using LORVINOR.Core;
using Xamarin.Forms;


namespace LORVINOR.Forms
{
    public partial class SettingsPage : ContentPageBase
    {
        public SettingsPage()
        {
            InitializeComponent();
            // The view model gets null instead of the wearables service whenever the container
            // cannot resolve it.
            BindingContext = new SettingsViewModel(this, Dependencies.CanResolve<IWearablesService>()?Dependencies.WearablesService:null); 
            NavigationBarBGColor = Color.Transparent;
        }
    }
}
