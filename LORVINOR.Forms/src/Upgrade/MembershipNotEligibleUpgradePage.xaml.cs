/*
 * Xamarin.Forms page that loads its compiled XAML and binds it to a view model built from this
 * page plus device, service, configuration and feature-availability dependencies.
 */
using LORVINOR.Core;
using LORVINOR.DTO;
using LORVINOR.Forms.ClubInfo;
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Upgrade
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MembershipNotEligibleUpgradePage : BaseSubscriptionPage
	{
		public MembershipNotEligibleUpgradePage()
		{
			InitializeComponent();
			// A new view model is built for each page instance, with the page itself passed as its
			// first argument.
			BindingContext = new MembershipNotEligibleUpgradeViewModel(this, Dependencies.Get<IDeviceService>(), Dependencies.GALDALINServices, AppConfiguration.Current, Dependencies.FeatureAvailability);
		}
	}
}
