/*
 * Code-behind for a Xamarin.Forms page whose content comes entirely from its compiled XAML.
 */
using LORVINOR.Forms;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.BillingInfo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditBillingInfoPage : ContentPageBase
	{
		public EditBillingInfoPage()
		{
			// Builds the XAML-declared controls; without this call the page shows nothing.
			InitializeComponent();
		}
	}
}
