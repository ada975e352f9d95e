/*
 * Shows a static locked-guest screen: it restyles the host page, binds to the check-in view model,
 * and meets the key-tag base contract with no image or animation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BCGuestLockedView : KeyTagBaseView
	{
        public BCGuestLockedView(MainCheckInViewModel checkInViewModel, ContentPageBase page)
        {
            page.NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
            page.BackgroundColor = Color.Transparent;
            page.Title = string.Empty;

            InitializeComponent();

            BindingContext = checkInViewModel;
        }

        #region KeyTagBaseView Override

        /// <summary>
        /// Callers of this view always receive null and must handle having no key-tag image.
        /// </summary>
        public override Image KeyTagImage => null;

        /// <summary>
        /// Start and stop are deliberate no-ops, so either can be called in any order.
        /// </summary>
        public override void StartAnimation() { }

        public override void StopAnimation() { }

        #endregion

    }
}
