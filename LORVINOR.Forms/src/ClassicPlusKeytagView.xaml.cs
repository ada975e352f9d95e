/*
 * Styles the host page with light navigation text, a purple background and the keytag title, then
 * binds this view to the check-in view model. It exposes the QR code image to the base view and
 * passes animation start and stop to the gears view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassicPlusKeytagView : KeyTagBaseView
    {
        public ClassicPlusKeytagView(MainCheckInViewModel checkInViewModel, ContentPageBase page)
        {
            page.NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight);
            page.BackgroundColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
            page.Title = Strings.KeytagTitle;

            InitializeComponent();

            BindingContext = checkInViewModel;

            // The KeyTag path resolves against the view model set as the binding context just
            // above, so the inherited KeyTagProperty follows that view model's KeyTag value.
            this.SetBinding(KeyTagProperty, nameof(MainCheckInViewModel.KeyTag));
        }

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
