/*
 * Code-behind that loads its compiled XAML layout, then attaches a view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.BillingInfo
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class ViewBillingInfoPage : ContentPageBase
    {
        public ViewBillingInfoPage()
        {
			InitializeComponent();

            // The view model receives a reference back to this page.
            BindingContext = new ViewBillingInfoViewModel(this);
        }
	}
}
