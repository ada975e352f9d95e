/*
 * Login screen that binds to a view model given this page, fits its main grid inside the window
 * insets, and keeps the back button from leaving after hiding the loading overlay.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class LoginPage : ContentPageBase
    {
        public LoginPage()
        {
            BindingContext = new LoginViewModel(this);
            InitializeComponent();
            BackgroundColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);

            RefreshWindowInsets();
        }
        
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnWindowInsetsChanged(Thickness inset)
        {
            MainGrid.Margin = inset;
        }

        protected override bool OnBackButtonPressed()
        {
            LoadingOverlay.Hide();
            // Returning true tells Xamarin.Forms the back press is handled, so the page stays
            // open.
            return true;
        }
    }
}
