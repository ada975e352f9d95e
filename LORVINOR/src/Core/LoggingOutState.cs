/*
 * Unregisters remote notifications and moves to LoggedOutState, handing on the alert given at
 * construction. Only LoggedOutState and DeprecatedState are accepted by CanDoState.
 */
using Acr.UserDialogs;

namespace LORVINOR.Core
{
    public class LoggingOutState : AppState
    {
        /// <summary>
        /// May be null; it is passed unchanged to LoggedOutState.
        /// </summary>
        private readonly AlertConfig _error;
        public LoggingOutState(AlertConfig error)
        {
            _error = error;
        }

        protected override AppStateResult DoState()
        {
            Dependencies.NotificationService.UnregisterRemoteNotifications();
            return new AppStateResult{ NextState = new LoggedOutState(_error) };
        }

        public override bool CanDoState(AppState appState)
        {
            return (appState is LoggedOutState || appState is DeprecatedState);
        }
    }
}
