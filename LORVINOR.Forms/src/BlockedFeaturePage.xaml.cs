/*
 * Sets up a page with a transparent, purple-tinted navigation bar that can be hidden, bound to a
 * view model built from the page and the given image.
 */
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlockedFeaturePage : ContentPageBase
    {
        BlockedFeatureViewModel blockedFeatureViewModel;

        public BlockedFeaturePage(ImageSource imageSource, bool hideNavBar)
        {
            NavigationBarBGColor = Color.Transparent;
            NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
            HidesNavigationBar = hideNavBar;

            // The binding context is set before InitializeComponent, so XAML bindings already find
            // the view model when they are created.
            blockedFeatureViewModel = new BlockedFeatureViewModel(this, imageSource);
            BindingContext = blockedFeatureViewModel;

            InitializeComponent();
        }
    }
}
