/*
 * Shows a keytag bound to the check-in view model, restyles the hosting page with light title
 * text, a purple background and the keytag title, and passes animation start and stop calls to the
 * gears view from the XAML.
 */
using LORVINOR.Forms.CustomControls;
using LORVINOR.Utilities;
using LORVINOR.Forms.Resources;
using LORVINOR.Core;

using Xamarin.Essentials;
using Plugin.PushNotification;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassicKeytagView : KeyTagBaseView
    {
        #region Init

        public ClassicKeytagView(MainCheckInViewModel checkInViewModel, ContentPageBase page)
        {
            BindingContext = checkInViewModel;
            // These settings change the page passed in, not this view.
            page.NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight);
            page.BackgroundColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
            page.Title = Strings.KeytagTitle;

            InitializeComponent();

            // Binds KeyTagProperty to the view model's "KeyTag" value set as BindingContext above.
            this.SetBinding(KeyTagProperty, "KeyTag");
        }

        #endregion

        /// <summary>
        /// Gives the base view the QR code image element declared in the XAML.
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
