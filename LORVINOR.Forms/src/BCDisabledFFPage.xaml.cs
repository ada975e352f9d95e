/*
 * Builds a XAML page bound to a base view model, which gets the page and a localization service,
 * and makes its navigation bar transparent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Core;


namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BCDisabledFFPage : ContentPageBase
    {
        public BCDisabledFFPage()
        {
            // Assigned before InitializeComponent, so bindings created while the XAML loads
            // already find this context.
            BindingContext = new BCBaseViewModel(this, Dependencies.Get<ILocalizationService>());
            
            InitializeComponent();

            NavigationBarBGColor = Color.Transparent;
        }
    }
}
