/*
 * Builds a page for one offer id, binds it to a view model built from shared services, shows a
 * transparent navigation bar, and pulls the scroll view back to the top on overscroll.
 */
using LORVINOR.Core;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public partial class UpgradeMembershipPage : ContentPageBase
	{
		public UpgradeMembershipPage (string galdalinOfferId)
		{
			BindingContext = new UpgradeMembershipViewModel(
				this,
				galdalinOfferId,
				Dependencies.GALDALINServices,
				Dependencies.StateMachine,
				Dependencies.Caching,
				Dependencies.Get<IAmenitiesService>(),
				Dependencies.UserManager
				);

			InitializeComponent ();

			HidesNavigationBar = false;
			HasTranslucentNavigationBar = true;

			NavigationBarTextColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextLight);
			NavigationBarBGColor = Color.Transparent;

		}


		internal void Handle_Scrolled(object sender, ScrolledEventArgs e)
		{
			// A negative ScrollY, such as -20, means the view was pulled above its top, so it is
			// reset to 0 without animation.
			if (e.ScrollY < 0)
				(sender as ScrollView).ScrollToAsync(0, 0, false);
		}

	}

}
