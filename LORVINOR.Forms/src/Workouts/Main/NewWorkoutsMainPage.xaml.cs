/*
 * Builds the workouts main page, sets a transparent background through TransparentNavigationPage,
 * then binds a new view model that receives the page itself and two shared dependencies.
 */
using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms.Workouts.Main
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewWorkoutsMainPage : ContentPageBase
	{
		public NewWorkoutsMainPage()
		{
			InitializeComponent();
			TransparentNavigationPage.SetBackgroundColor(this, Color.Transparent);
			BindingContext = new NewWorkoutsMainViewModel(this, Dependencies.FeatureAvailability, Dependencies.GALDALINServices);
		}
	}
}
