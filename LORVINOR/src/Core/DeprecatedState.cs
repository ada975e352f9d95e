
/*
 * End state for an unsupported client. Running it stops polling, logs out and clears caches, then
 * ends the run loop. From here the machine may only move to LoggedOutState, and only Support links
 * are accepted.
 */
namespace LORVINOR.Core
{
    public class DeprecatedState : AppState
    {
        public ClientDeprecation ClientDeprecation { get; private set; }

        public DeprecatedState(ClientDeprecation clientDeprecation)
        {
            ClientDeprecation = clientDeprecation;
        }

        public override bool CanDoState(AppState appState)
        {
            return appState is LoggedOutState;
        }

        protected override AppStateResult DoState()
        {
            Dependencies.UserManager?.StopPolling(true);
            AuthenticationManager.LogOut();
            Dependencies.Caching?.ClearAll();

            return new AppStateResult {NextState = null};
        }

        public override bool CanHandleIntent(LinkIntent intent)
        {
            return intent.IntentType == LinkIntent.IntentTypes.Support || base.CanHandleIntent(intent);
        }
    }
}
