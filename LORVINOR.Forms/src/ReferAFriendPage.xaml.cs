/*
 * Builds the page's view model from shared services, loads the XAML, then makes the navigation bar
 * visible and transparent with light text.
 */
using LORVINOR.Core;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    [RequiredFeatures(new[] { "ShowReferAFriendPage" })]
    public partial class ReferAFriendPage : ContentPageBase
    {
        #region Constructors
        public ReferAFriendPage()
        {
            // The view model receives this page and four services from Dependencies.
            BindingContext = new ReferAFriendViewModel(this, Dependencies.InAppPurchaseService, Dependencies.GALDALINServices, Dependencies.UserManager, Dependencies.FeatureAvailability);
            InitializeComponent();

            HidesNavigationBar = false;
            HasTranslucentNavigationBar = true;
            NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight);
            NavigationBarBGColor = Color.Transparent;
        }
        #endregion
    }
}
