/*
 * Shows a club trial keytag: the constructor restyles the hosting page, binds the view to the
 * check-in view model's KeyTag, exposes the XAML QR code image to the base view, and passes
 * animation start and stop on to the gears view.
 */
using Acr.UserDialogs;
using FFImageLoading.Forms;
using LORVINOR.Forms.XAML_Extensions;
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using LORVINOR.Forms.CustomControls;

namespace LORVINOR.Forms
{
    public partial class ClubTrialKeytagView : KeyTagBaseView
    {
        public ClubTrialKeytagView(MainCheckInViewModel checkInViewModel, ContentPageBase page)
        {
            page.NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
            page.BackgroundColor = Color.Transparent;
            InitializeComponent();
            BindingContext = checkInViewModel;
            // The path resolves against the view model set as BindingContext just above.
            SetBinding(KeyTagProperty, nameof(checkInViewModel.KeyTag));
        }

        /// <summary>
        /// The base view reads the keytag image through this override.
        /// </summary>
        public override Image KeyTagImage => qrCodeImage;
        
        public override void StartAnimation()
        {
            AnimatedGearsView.StartAnimation();
        }

        public override void StopAnimation()
        {
            AnimatedGearsView.StopAnimation();
        }
    }
}
