/*
 * Backs an upgrade success screen: sets the page title and exposes two lazily created commands,
 * one pushing a subscription info page and one handing control to the state machine.
 */
using LORVINOR.Forms.Resources;
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms.Upgrade
{
    public class DigitalUpgradeToMemberSuccessViewModel : ViewModelBase
    {
        public DigitalUpgradeToMemberSuccessViewModel(ContentPageBase page)
            : base(page)
        {
            Title = Strings.DigitalUpgradeToMember_Title;
        }

        public ICommand SkipCommand => 
            LazyCommandInitializer(() => new ExtendedCommand(Skip));
        public ICommand OpenInfoCommand =>
            LazyCommandInitializer(() => new ExtendedCommand(() => PushPageAsync(new SubscriptionInfoPage())));

        private void Skip()
        {
            // Passes GALDALINServices.UserFitnessProfileIsSetUp into the new home state and sets
            // ShouldRapidPoll on it.
            StateMachine.Run(new Core.HomeState(GALDALINServices.UserFitnessProfileIsSetUp) { ShouldRapidPoll = true });
        }

    }
}
