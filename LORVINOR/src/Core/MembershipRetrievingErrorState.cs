/*
 * Rebuilds the shared refresh handler from the tokens in the secure store after a failed
 * membership lookup, then returns no next state. LoggingInState and LoggedOutState are the only
 * states CanDoState accepts.
 */
using System;
using Acr.UserDialogs;

namespace LORVINOR.Core
{
    public class MembershipRetrievingErrorState : AppState
    {
        protected override AppStateResult DoState()
        {
            // Both reads block on .Result. The null-conditional only covers a null task, not a
            // failed read.
            var accessToken = Dependencies.SecureStore.GetValueAsync<string>(SecureStoreKeyEnum.OAuthAccessToken, Core.Environment.Auth0Domain)?.Result;
            var refreshToken = Dependencies.SecureStore.GetValueAsync<string>(SecureStoreKeyEnum.OAuthRefreshToken, Core.Environment.Auth0Domain)?.Result;
            AuthenticationManager.ResetRefreshTokenDelegatingHandler(refreshToken, accessToken);
 
            return new AppStateResult{ NextState = null };
        }

        public override bool CanDoState(AppState appState)
        {
            return (appState is LoggingInState || appState is LoggedOutState);
        }
    }
}
