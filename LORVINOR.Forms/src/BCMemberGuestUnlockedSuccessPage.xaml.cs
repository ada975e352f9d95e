/*
 * Shows a success page for an unlocked guest: the constructor builds a view model from the guest
 * and shared services, loads the compiled XAML, then clears the navigation bar color.
 */
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BCMemberGuestUnlockedSuccessPage 
    {
        #region -- Public Constructor --

        /// <summary>
        /// The view model receives this page, the guest and services resolved from
        /// LORVINOR.Core.Dependencies.
        /// </summary>
        public BCMemberGuestUnlockedSuccessPage(BlackCardGuestModel guestModel)
        {
            // The view model is assigned before InitializeComponent, so XAML bindings resolve
            // against it as soon as they load.
            BindingContext = new BCMemberGuestUnlockedSuccessViewModel(this, guestModel, LORVINOR.Core.Dependencies.GALDALINServices, LORVINOR.Core.Dependencies.Get<IDialogService>(), LORVINOR.Core.Dependencies.Get<LORVINOR.Forms.Resources.IResourceService>(), LORVINOR.Core.Dependencies.Get<LORVINOR.Core.ILocalizationService>(), LORVINOR.Core.Dependencies.Get<LORVINOR.Core.IFeatureAvailability>());
            InitializeComponent();
            // Set after InitializeComponent, so this value overrides any color the XAML assigns.
            NavigationBarBGColor = Color.Transparent;
        }

        #endregion
    }
}
