/*
 * Binds the page to a view model built from the page, the entry flag and the user manager, and
 * turns off back navigation.
 */
using LORVINOR.Core;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class PaymentUserInfoPage : ContentPageBase
    {
        public PaymentUserInfoPage(bool fromDigitalMembershipPage = false)
        {
            BindingContext = new PaymentUserInfoViewModel(this, fromDigitalMembershipPage, Dependencies.UserManager);
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
        }

        /// <summary>
        /// Returning true consumes the hardware back press, so the page stays open.
        /// </summary>
        protected override bool OnBackButtonPressed() => true;
    }
}
