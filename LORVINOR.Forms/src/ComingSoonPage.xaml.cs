/*
 * A compiled-XAML page whose bindings come from a view model given the page, modal flag, tracking
 * name and message.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ComingSoonPage : ContentPageBase
	{
		public ComingSoonPage (bool isModal, string screenTrackingName, string comingSoonMessage)
		{
			// Set before InitializeComponent so bindings made while loading the XAML find this
			// view model.
			BindingContext = new ComingSoonViewModel (this, isModal, screenTrackingName, comingSoonMessage);
			InitializeComponent ();
			ScreenNameForTrackingOverride = screenTrackingName;
		}
	}
}
