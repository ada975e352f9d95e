/*
 * Code-behind for a subscription info page that loads its compiled XAML, makes the navigation bar
 * transparent, then binds a view model.
 */
using LORVINOR.Core;
using Xamarin.Forms.Xaml;
using LORVINOR.OSDepend;
using Naxam.Controls.Forms;
using Xamarin.Forms;


namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscriptionInfoPage : ContentPageBase
    {
        public SubscriptionInfoPage()
        {
            InitializeComponent();
            NavigationBarBGColor = Color.Transparent;
            // The view model receives this page and the GALDALINServices dependency.
            BindingContext = new SubscriptionInfoViewModel(this, Dependencies.GALDALINServices);
        }
    }
}
