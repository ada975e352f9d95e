/*
 * State for a signed-out user. Running it tears down the session (stored id, polling, cache,
 * wearable connections, authentication, event subscriptions, badge and inbox), then ends the run
 * loop. Resuming the app repeats most of that teardown after the base deprecation check. It
 * accepts only Support links and may move on to LoggedOutState, LoggingInState or DeprecatedState.
 */
using Acr.UserDialogs;
using LORVINOR.DTO;

namespace LORVINOR.Core
{
    public class LoggedOutState : AppState
    {
        /// <summary>
        /// Set only by the helper constructor; otherwise null, and then CanHandleIntent skips
        /// saving the join state.
        /// </summary>
        IInClubJoinHelper _inClubJoin;

        public LoggedOutState()
        {
            Error = null;
        }

        public LoggedOutState(AlertConfig error)
        {
            Error = error;
        }

        public LoggedOutState(IInClubJoinHelper clubJoin)
        {
            _inClubJoin = clubJoin;
        }

        public AlertConfig Error { get; private set; }

        public override void HandleOnResume()
        {
            base.HandleOnResume();
            Dependencies.SecureStore.RemoveValueAsync(SecureStoreKeyEnum.PFXID, Environment.Auth0Domain);
            Dependencies.UserManager?.StopPolling(true);
            Dependencies.Caching?.ClearAll();
            Dependencies.WearablesService?.CloseConnections();
            AuthenticationManager.LogOut();
            Dependencies.GALDALINServices?.ClearEventSubscriptions();
        }

        protected override AppStateResult DoState()
        {
            LogoutFlag = false;
            Dependencies.SecureStore.RemoveValueAsync(SecureStoreKeyEnum.PFXID, Environment.Auth0Domain);
            Dependencies.UserManager?.StopPolling(true);
            Dependencies.Caching?.ClearAll();
            Dependencies.WearablesService?.CloseConnections();
            AuthenticationManager.LogOut();
            Dependencies.GALDALINServices?.ClearEventSubscriptions();
            Dependencies.AppBadgeService.Stop();
            Dependencies.AppInboxService?.Logout();
            return new AppStateResult { NextState = null };
        }

        public override bool CanDoState(AppState appState)
        {
            return appState is LoggedOutState || appState is LoggingInState || appState is DeprecatedState;
        }

        /// <summary>
        /// Asking about an InClubJoin link saves a false club-join state as a side effect, yet the
        /// answer for it is still false; only Support is accepted.
        /// </summary>
        public override bool CanHandleIntent(LinkIntent intent)
        {
            if (intent.IntentType == LinkIntent.IntentTypes.InClubJoin)
            {
                _inClubJoin?.SaveClubJoinState(false);
            }

            return intent.IntentType == LinkIntent.IntentTypes.Support || base.CanHandleIntent(intent);
        }
    }
}
