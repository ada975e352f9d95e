/*
 * Loads the page's XAML layout, then binds the page to a view model constructed with the page
 * itself.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	public partial class GuidedLoginCredentialsPage : ContentPageBase
	{
		public GuidedLoginCredentialsPage()
		{
			InitializeComponent();

            // Set after InitializeComponent so the bindings attach to the controls the XAML has
            // already created.
            BindingContext = new GuidedLoginCredentialsViewModel(this);
        }
	}
}
