/*
 * Shows a failed membership-linking result by binding a view model built from the result, barcode
 * and postal code, and closes when tapped.
 */
using LORVINOR.Models;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LinkMembershipFailedPage : ContentPageBase
    {
        public LinkMembershipFailedPage(MembershipLinkingResult result, string barcode, string postalCode)
        {
            InitializeComponent();

            // The view model gets this page as well as the data, so it can act on the page.
            BindingContext = new LinkMembershipFailedPageViewModel(this, result, barcode, postalCode);

            // On iOS, keeps content inside the safe area, clear of the notch and home indicator.
            On<iOS>()?.SetUseSafeArea(true);
        }

        internal void Handle_Tapped(object sender, System.EventArgs e)
        {
            // Returns to the previous page without awaiting the pop.
            Navigation.PopAsync();

        }
    }
}
