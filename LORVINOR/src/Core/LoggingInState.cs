/*
 * Runs after sign-in or at startup. It reinitializes services, force-refreshes the user details,
 * classifies the membership and picks the next app state. A membership check happens only when the
 * state machine's previous state is InitialState, MembershipRetrievingErrorState or
 * LoggedOutState. Members and guests go to HomeState, a lookup failure goes to
 * MembershipRetrievingErrorState, and non-members go to JoinState or HomeState. Any case without a
 * next state falls back to LoggedOutState. The in-club join helper passed in decides whether a
 * non-member is sent to the join decision page.
 */
using System.Linq;
using Acr.UserDialogs;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public class LoggingInState : AppState
    {
        public enum MembershipResult
        {
            /// <summary>
            /// Has an active memebership
            /// </summary>
            HasMembership,
            
            /// <summary>
            /// This state was moved to after logging in
            /// </summary>
            NoMembershipFromLogin,
            
            /// <summary>
            /// This state was moved to, not from login.
            /// </summary>
            NoMembership,
            /// <summary>
            /// Returned when there is no active membership but the user is a guest; it leads to
            /// HomeState, just as a membership does.
            /// </summary>
            BlackCardGuest,
            /// <summary>
            /// Returned when the user details or their User are missing, including when the lookup
            /// returned null.
            /// </summary>
            MembershipError
        }

        /// <summary>
        /// The constructor value is overwritten by DoState with the state machine's PreviousState
        /// before it is used.
        /// </summary>
        private AppState previousState;
        private IInClubJoinHelper inClubJoin;

        public LoggingInState(IInClubJoinHelper clubJoin)
        {
            this.inClubJoin = clubJoin;
        }

        public LoggingInState(AppState previousState, IInClubJoinHelper clubJoin) : this(clubJoin)
        {
            this.previousState = previousState;
        }

        protected override AppStateResult DoState()
        {
            Dependencies.GALDALINServices.InitializeServices();
            previousState = Dependencies.StateMachine.PreviousState;
            // Blocks until the forced refresh completes. A missing UserManager or a null result
            // leaves userDetails null, which CheckMembership turns into MembershipError.
            var userDetails = Dependencies.UserManager?.LookupUserDetails(CacheRetrievalMode.ForceRefresh)?.Result;
            var userFitnessSetup = userDetails?.FitnessProfile != null;

            AppStateResult nextState = null;
            // A null previous state matches none of these, so it also ends in LoggedOutState.
            bool wasAbleToCheckMembership = previousState is InitialState || previousState is MembershipRetrievingErrorState || previousState is LoggedOutState;
            if (wasAbleToCheckMembership)
            {
                Logger.Current.Trace("Came into LoggingInState from " + previousState.GetType().Name);
                // fromLogin is true exactly when the previous state is LoggedOutState. So
                // NoMembershipFromLogin only comes from there, and NoMembership only from the
                // other two states.
                var membershipResult = CheckMembership(userDetails, previousState is LoggedOutState);
                Logger.Current.Trace($"Check Membership returned with: {membershipResult}");
                switch (membershipResult)
                {
                    case MembershipResult.BlackCardGuest:
                        nextState = new AppStateResult { NextState = new HomeState(inClubJoin, userFitnessSetup) };
                        break;
                    case MembershipResult.HasMembership:
                        nextState = new AppStateResult { NextState = new HomeState(inClubJoin, userFitnessSetup) };
                        break;
                    case MembershipResult.NoMembership:
                        // Coming from InitialState or the error state, the pending link's intent
                        // type steers the choice; with no pending link it is Unknown.
                        nextState = previousState is LoggedOutState ? null : NonMemberNextState(Dependencies.StateMachine.PendingLink?.IntentType ?? LinkIntent.IntentTypes.Unknown);
                        break;
                    case MembershipResult.NoMembershipFromLogin:
                        // Always taken with a LoggedOutState previous state, and always with the
                        // Unknown intent, so a pending link never influences this case.
                        nextState = previousState is LoggedOutState ? NonMemberNextState(LinkIntent.IntentTypes.Unknown) : null;
                        break;
                    case MembershipResult.MembershipError:
                        nextState = new AppStateResult { NextState = new MembershipRetrievingErrorState() };
                        break;
                    default:
                        nextState = null;
                        break;
                }
            }
            else
            {
                Logger.Current.Trace("Came into LoggingInState from unknown state");
            }

            // Default state if we didn't find one above...
            if (nextState == null)
            {
                nextState = new AppStateResult { NextState = new LoggedOutState() };
            }

            Logger.Current.Trace("Moving to state: " + nextState.NextState.ToString());
            return nextState;
        }

        /// <summary>
        /// goToJoinFlow is true only when a helper exists and IsJoinFlowExecuted returns false.
        /// Such users, and users whose intent is one of the five listed, go to HomeState; everyone
        /// else goes to the join decision page. For example, intent Unknown with the join flow
        /// already executed gives JoinState; intent Workouts gives HomeState.
        /// </summary>
        AppStateResult NonMemberNextState(LinkIntent.IntentTypes intentType)
        {
            bool goToJoinFlow = inClubJoin?.IsJoinFlowExecuted() == false;

            if (!goToJoinFlow && intentType != LinkIntent.IntentTypes.Workouts
                && intentType != LinkIntent.IntentTypes.CrowdMeter

                && intentType != LinkIntent.IntentTypes.Exercises
                && intentType != LinkIntent.IntentTypes.TrackActivity
                && intentType != LinkIntent.IntentTypes.HomePerks)
                
            {
                return new AppStateResult { NextState = new JoinState(JoinState.StartupPage.DecisionPage, inClubJoin) };
            }
            else
            {
                // Uses the service's UserFitnessProfileIsSetUp flag rather than the value DoState
                // derived from the refreshed details.
                return new AppStateResult { NextState = new HomeState(Dependencies.GALDALINServices.UserFitnessProfileIsSetUp) };
            }
        }

        public override bool CanDoState(AppState appState)
        {
            return (appState is LoggingOutState ||
                appState is LoggedOutState ||
                appState is HomeState ||
                appState is JoinState ||
                appState is DeprecatedState ||
                appState is MembershipRetrievingErrorState);
        }

        /// <summary>
        /// Determines the membership result for the user
        /// </summary>
        /// <returns>The membership.</returns>
        MembershipResult CheckMembership(BffUserDetails userDetails, bool fromLogin)
        {
            // Stops before any service setup, so caching services and notifications stay untouched
            // when the user lookup failed.
            if (userDetails?.User == null)
            {
                return MembershipResult.MembershipError;
            }

            // Runs for every user with details, before membership is judged, so guests and
            // non-members also get caching services and notification enrollment.
            Dependencies.GALDALINServices.InitializeCachingServices(userDetails);
            Dependencies.NotificationService.EnrollInNotifications(false);
            var hasMembership = userDetails?.Memberships != null &&
                                userDetails.Memberships.Any(m => m.IsActive.Value);

            if (!hasMembership)
            {
                // Guest status is checked only when there is no active membership, so a guest who
                // also has an active membership counts as HasMembership.
                var isGuest = userDetails?.IsUserBlackCardGuest() ?? false;
                if (isGuest)
                {
                    return MembershipResult.BlackCardGuest;
                }

                if (fromLogin)
                {
                    return MembershipResult.NoMembershipFromLogin;
                }
                
                return MembershipResult.NoMembership;
            }

            return MembershipResult.HasMembership;
        }

        public override bool CanHandleIntent(LinkIntent intent)
        {
            bool result = base.CanHandleIntent(intent);
            if (intent.IntentType == LinkIntent.IntentTypes.InClubJoin)
            {
                // Clears the saved club-join flag whenever an InClubJoin link arrives; the base
                // class result is returned unchanged.
                inClubJoin.SaveClubJoinState(false);
            }
            return result;
        }
    }
}
