/*
 * Hosts caller-supplied views on a XAML-compiled page with a transparent navigation bar, storing
 * them in the CustomContentView element's Content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Upgrade
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseMembershipUpgradePage : ContentPageBase
    {
        public BaseMembershipUpgradePage()
        {
            // Must run first, since it creates CustomContentView, which CustomContent reads and
            // writes.
            InitializeComponent();

            NavigationBarBGColor = Color.Transparent;
        }

        public View CustomContent
        {
            set
            {
                CustomContentView.Content = value;
            }

            get
            {
                return CustomContentView.Content;
            }
        }
    }
}
