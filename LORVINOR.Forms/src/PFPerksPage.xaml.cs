/*
 * Builds the perks page with a view model given this page and the feature-availability dependency,
 * loads its XAML layout, clears the navigation bar colour and pads iOS content to the safe area.
 */
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.OSDepend;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Rectangle = Xamarin.Forms.Rectangle;

namespace LORVINOR.Forms
{
    /// <summary>
	/// PFPerksPage is a page for LORVINOR Perks
	/// </summary>
	public partial class PFPerksPage : ContentPageBase
    {
        public PFPerksPage()
        {
            // The binding context is set before the layout loads, so XAML bindings already have
            // the view model when InitializeComponent creates them.
            BindingContext = new PFPerksViewModel(this, Dependencies.FeatureAvailability);

            InitializeComponent();

            NavigationBarBGColor = Color.Transparent;

            On<iOS>().SetUseSafeArea(true);
        }
    }
}
