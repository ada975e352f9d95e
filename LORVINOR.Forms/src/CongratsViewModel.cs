/*
 * Reports completed registration when constructed. Its start command moves the state machine to
 * the home state, passing whether the fitness profile is set up and enabling rapid polling.
 */
using System.Windows.Input;
using LORVINOR.OSDepend;

namespace LORVINOR.Forms
{
    public class CongratsViewModel : ViewModelBase
    {
        public CongratsViewModel(ContentPageBase page, IAppEvents appEvents) : base(page)
        {
            // This runs on every construction, not when a command fires.
            appEvents.CompletedRegistration();
        }

        public ICommand LetsGetStartedCommand => LazyCommandInitializer(() => new ExtendedCommand(LetsGetStarted_Clicked, this, "CongratsViewModel.LetsGetStarted"));
        private void LetsGetStarted_Clicked()
        {
            LORVINOR.Core.Dependencies.StateMachine.Run(new LORVINOR.Core.HomeState(LORVINOR.Core.Dependencies.GALDALINServices.UserFitnessProfileIsSetUp) { ShouldRapidPoll = true });
        }
    }
}
