/*
 * Builds the classic subscription page from its compiled XAML and binds it to a view model given
 * both offers and the page itself.
 */
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Upgrade.Subscription
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ClassicSubscriptionPage : BaseSubscriptionPage
	{
		public ClassicSubscriptionPage(BffSingleOffer classicOffer, BffSingleOffer bcOffer)
		{
			InitializeComponent();
			// The view model gets this page, the two offers and the page's service, state machine,
			// user and share members.
			BindingContext = new ClassicSubscriptionViewModel(this, GALDALINServices, classicOffer, bcOffer, StateMachine, UserManager, ShareService);
		}
	}
}
