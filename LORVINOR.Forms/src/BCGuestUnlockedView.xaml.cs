/*
 * Styles the host page, binds to the check-in view model, and hands the base view its QR code
 * image and gear animation controls.
 */
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BCGuestUnlockedView : KeyTagBaseView
	{
		public BCGuestUnlockedView (MainCheckInViewModel checkInViewModel, ContentPageBase page)
		{
            page.NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight);
            page.BackgroundColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_Background_Light_Black);
            page.Title = Strings.BlackCardGuest;

			InitializeComponent ();

			BindingContext = checkInViewModel;

            // Keeps KeyTagProperty in step with the view model's KeyTag, resolved against the
            // binding context set just above.
            SetBinding(KeyTagProperty, nameof(MainCheckInViewModel.KeyTag));
        }

        /// <summary>
        /// Gives the base view the XAML-named QR image, which exists only after
        /// InitializeComponent.
        /// </summary>
        public override Image KeyTagImage => qrCodeImage;

        public override void StartAnimation() => AnimatedGearsView.StartAnimation();

        public override void StopAnimation() => AnimatedGearsView.StopAnimation();
    }
}
