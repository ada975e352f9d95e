
/*
 * First state of the machine. It initializes services, checks client deprecation, then picks
 * DeprecatedState when the client is deprecated, LoggingInState when a valid session exists, or
 * LoggedOutState otherwise. Its CanDoState accepts exactly those three, which matches what DoState
 * can return.
 */
namespace LORVINOR.Core
{
    public class InitialState : AppState
    {
        protected override AppStateResult DoState()
        {
            Dependencies.GALDALINServices.InitializeServices();
            var deprecation = Dependencies.StateMachine.CheckDeprecation();

            if (deprecation?.State == ClientDeprecationState.Deprecated)
            {
                return new AppStateResult {NextState = new DeprecatedState(deprecation)};
            }

            return AuthenticationManager.HasValidSession()
                ? new AppStateResult {NextState = new LoggingInState(this, Dependencies.InClubJoin)}
                : new AppStateResult {NextState = new LoggedOutState(Dependencies.InClubJoin)};
        }

        public override bool CanDoState(AppState appState)
        {
            return appState is LoggedOutState || appState is LoggingInState || appState is DeprecatedState;
        }
    }
}
