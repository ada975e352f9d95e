/*
 * Base for the app's states. The state machine calls RunState, which first diverts to a pending
 * DeprecatedState or a requested logout, and otherwise runs the subclass's DoState and refreshes
 * the analytics membership data. Subclasses decide which states may follow them through CanDoState
 * and which link intents they accept through CanHandleIntent. The lifecycle hooks stop polling on
 * sleep and recheck deprecation on resume.
 */
using System;
using System.Diagnostics;
using Acr.UserDialogs;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public abstract class AppState
    {
        /// <summary>
        /// Set by the state machine's SetLogout, and read once by RunState, which clears it.
        /// </summary>
        public bool LogoutFlag { get; set; }

        public AlertConfig LogoutError { get; set; }

        protected abstract AppStateResult DoState();

        public abstract bool CanDoState(AppState appState);

        public virtual bool CanHandleIntent(LinkIntent intent)
        {
            return false;
        }

        internal AppStateResult RunState()
        {
            Logger.Current.Trace("Entered RunState: " + ToString());
            // Deprecation is checked before the logout flag, so a deprecated client goes to
            // DeprecatedState even when a logout was also requested; the flag then stays set.
            if (Dependencies.StateMachine.Deprecation != null)
            {
                return new AppStateResult {NextState = Dependencies.StateMachine.Deprecation};
            }

            if (LogoutFlag)
            {
                // The flag and the error are both cleared before returning, so the logout is acted
                // on only once; the error is carried on to LoggedOutState.
                LogoutFlag = false;
                var error = LogoutError;
                LogoutError = null;
                return new AppStateResult {NextState = new LoggedOutState(error)};
            }

            var result = DoState();
            Analytics.Current.UpdateUserMembershipData(Dependencies.UserManager?.Membership);
            return result;
        }

        public virtual void HandleOnStart()
        {
            try
            {
                Logger.Current.Trace("Entered HandleOnStart");
                Analytics.Current.InitializeAppCenter();
                Analytics.Current.TrackEvent(Analytics.EventKeys.AppStarted);
            }
            catch (Exception ex)
            {
                // Failures in startup analytics are only logged, so they never escape
                // HandleOnStart.
                Logger.Current.Debug(ex.Message);
            }
        }

        public virtual void HandleOnSleep()
        {
            Logger.Current.Trace("Entered HandleOnSleep");
            Dependencies.UserManager?.StopPolling(false);
        }

        public virtual void HandleOnResume()
        {
            Logger.Current.Trace("Entered HandleOnResume");
            Dependencies.StateMachine.CheckDeprecation();
        }
    }
}
