/*
 * Sets up a XAML page whose bindings read from a BCGuestLockedViewModel, with a transparent
 * navigation bar.
 */
using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BCGuestLockedPage : ContentPageBase
    {
        #region Constructors

        public BCGuestLockedPage()
        {
            // The view model gets this page and an ILocalizationService resolved through
            // Dependencies.
            BindingContext = new BCGuestLockedViewModel(this, Dependencies.Get<ILocalizationService>());

            InitializeComponent();

            NavigationBarBGColor = Color.Transparent;
        }

        #endregion Constructors
    }
}
