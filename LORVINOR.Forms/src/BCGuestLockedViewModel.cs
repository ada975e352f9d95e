/*
 * Backs a locked guest screen with a single command that, when executed, starts the join flow by
 * running a join state on the shared state machine at its join startup page.
 */
using LORVINOR.Core;
using System.Threading.Tasks;
using System.Windows.Input;

namespace LORVINOR.Forms
{
    public class BCGuestLockedViewModel : BCBaseViewModel
    {
        public BCGuestLockedViewModel(ContentPageBase pageBase,
            ILocalizationService localizationService) : base(pageBase, localizationService)
        {
        }

        public ICommand JoinPlanetCommand => LazyCommandInitializer(
            () => new ExtendedCommand(JoinPlanetHandlerAsync, this), nameof(JoinPlanetCommand));
        
        private async Task JoinPlanetHandlerAsync()
        {
            // Awaiting the run means this handler's task finishes only once the state machine's
            // run returns.
            await Dependencies.StateMachine.Run(new JoinState(JoinState.StartupPage.Join));
        }
    }
}
