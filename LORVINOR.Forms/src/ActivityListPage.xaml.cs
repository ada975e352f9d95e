/*
 * Builds the page's view model from the page and two shared services, then loads the compiled
 * XAML.
 */
using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	[Tutorial ("TrackAnActivityPage",
		"SuppressTutorialForTrackAnActivity",
		"Tutorial_TrackActivity")]
	public partial class ActivityListPage : ContentPageBase
	{
		public ActivityListPage ()
		{
			// Set before InitializeComponent so XAML bindings find this context as soon as they
			// are created.
			this.BindingContext = new ActivityListViewModel (this, Dependencies.GALDALINServices, Dependencies.EssentialsService);

			InitializeComponent ();
		}
	}
}
