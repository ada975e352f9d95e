/*
 * Code-behind for the upgrade page; it gives itself to a new UpgradeViewModel, which becomes its
 * binding context.
 */
using System.Web;
using LORVINOR.Forms;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class UpgradePage : ContentPageBase
    {
        public UpgradePage()
        {
            // This is set before InitializeComponent, so bindings created from the XAML already
            // see this view model.
            BindingContext = new UpgradeViewModel(this);
            InitializeComponent();
        }
    }
}
