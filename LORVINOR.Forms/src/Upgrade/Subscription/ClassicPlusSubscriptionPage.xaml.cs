/*
 * Page code that builds its compiled XAML layout, then binds it to a view model built from two
 * offers and shared services.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Forms.Upgrade.Subscription
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ClassicPlusSubscriptionPage : BaseSubscriptionPage
	{
		public ClassicPlusSubscriptionPage(BffSingleOffer classicOffer, BffSingleOffer bcOffer)
		{
			InitializeComponent();

			// Set after InitializeComponent, so the XAML bindings already exist and pick up this
			// context.
			BindingContext = new ClassicPlusSubscriptionViewModel(this, Dependencies.GALDALINServices, classicOffer, bcOffer, Dependencies.StateMachine
				, Dependencies.UserManager, Dependencies.ShareService);
			
		}
	}
}
