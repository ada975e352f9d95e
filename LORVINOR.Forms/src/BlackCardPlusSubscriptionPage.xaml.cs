/*
 * Builds a page derived from BaseSubscriptionPage, creating its view model from the given offer
 * and shared dependencies before loading the XAML layout.
 */
using LORVINOR.APIProxy;
using LORVINOR.Core;
using LORVINOR.Forms.Upgrade;
using LORVINOR.Forms.Upgrade.Subscription;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class BlackCardPlusSubscriptionPage : BaseSubscriptionPage
    {
        public BlackCardPlusSubscriptionPage(BffSingleOffer bcPlusOffer)
        {
            // The binding context is set before InitializeComponent, so XAML bindings resolve
            // against this view model as soon as the layout is built.
            BindingContext = new BlackCardPlusSubscriptionViewModel(this, Dependencies.GALDALINServices, bcPlusOffer, Dependencies.StateMachine, Dependencies.UserManager, Dependencies.ShareService);

            InitializeComponent();
        }
    }
}
