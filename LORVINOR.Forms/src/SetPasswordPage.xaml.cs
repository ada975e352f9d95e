/*
 * Builds the page from its XAML and binds it to a view model created with this page, the email and
 * the given name.
 */
using LORVINOR.DTO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SetPasswordPage : ContentPageBase
	{
		public SetPasswordPage(string email, string givenName)
		{
            // Loads the XAML layout before the binding context is assigned on the next line.
            InitializeComponent();
            BindingContext = new SetPasswordViewModel(this, email, givenName);
        }
	}
}
