/*
 * Binds the check-in view model and restyles the hosting page with purple navigation text and a
 * transparent background, while providing no key tag image and empty animation hooks.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class BlockedFeatureView : KeyTagBaseView
    {
        public BlockedFeatureView(MainCheckInViewModel checkInViewModel, ContentPageBase page)
        {
            InitializeComponent();

            BindingContext = checkInViewModel;

            page.NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
            page.BackgroundColor = Color.Transparent;
        }

        /// <summary>
        /// Returns null, so this view exposes no key tag image.
        /// </summary>
        public override Image KeyTagImage { get { return null; } }

        public override void StartAnimation() { }

        public override void StopAnimation() { }
    }
}
