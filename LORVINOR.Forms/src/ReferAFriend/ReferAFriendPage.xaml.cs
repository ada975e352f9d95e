/*
 * Builds the refer-a-friend screen by handing it a view model wired to shared core services, then
 * loads its XAML layout with a transparent navigation bar.
 */
using LORVINOR.Core;
using Xamarin.Forms;

namespace LORVINOR.Forms.ReferAFriend
{
    public partial class ReferAFriendPage : ContentPageBase
    {
        public ReferAFriendPage()
        {
            // The view model is assigned before InitializeComponent, so bindings created from XAML
            // find it already in place.
            BindingContext = new ReferAFriendViewModel(this,
                LORVINOR.Core.Dependencies.InAppPurchaseService,
                LORVINOR.Core.Dependencies.GALDALINServices,
                LORVINOR.Core.Dependencies.UserManager,
                LORVINOR.Core.Dependencies.FeatureAvailability);
            InitializeComponent();
            NavigationBarBGColor = Color.Transparent;
        }
    }
}
