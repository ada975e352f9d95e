/*
 * Code-behind for a content view whose whole layout comes from its XAML markup.
 */
using LORVINOR.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PredefinedWorkoutsDefaultHeroView : ContentView
	{
		public PredefinedWorkoutsDefaultHeroView()
		{
			// Builds the XAML-declared child controls; without this call the view shows nothing.
			InitializeComponent();
		}
	}
}
