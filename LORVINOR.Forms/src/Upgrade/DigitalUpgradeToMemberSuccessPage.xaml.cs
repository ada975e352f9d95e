/*
 * Success page that loads its XAML layout, binds a view model given the page itself, and sets a
 * transparent navigation bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Upgrade
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DigitalUpgradeToMemberSuccessPage : ContentPageBase
    {
        public DigitalUpgradeToMemberSuccessPage()
        {
            InitializeComponent();
            BindingContext = new DigitalUpgradeToMemberSuccessViewModel(this);
            NavigationBarBGColor = Color.Transparent;
        }
    }
}
