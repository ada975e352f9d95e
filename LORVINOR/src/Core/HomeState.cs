/*
 * Signed-in state that starts user polling when it runs and then returns no next state, so the
 * machine's run loop stops with this state current until another Run call. It may hand over only
 * to logout, deprecation, the join flow or another home state. Links are accepted from a fixed
 * list of intent types, plus whatever the base state allows. The optional club-join helper is used
 * only while a link is being checked.
 */
using System;
using System.Collections.Generic;

namespace LORVINOR.Core
{
    /// <summary>
    /// Signed-in main state. Polling starts on entry and again on every resume.
    /// </summary>
    public class HomeState : AppState
    {
        /// <summary>
        /// This is null when the state is built with the one-argument constructor, and the
        /// null-conditional call in CanHandleIntent then skips the reset.
        /// </summary>
        readonly IInClubJoinHelper _inClubJoin;

        public HomeState(bool fitnessProfileIsSetUp)
        {
            FitnessProfileIsSetUp = fitnessProfileIsSetUp;
        }

        /// <summary>
        /// This chains to the flag constructor first, so both constructors set
        /// FitnessProfileIsSetUp the same way.
        /// </summary>
        public HomeState(IInClubJoinHelper clubJoin, bool fitnessProfileIsSetUp) : this(fitnessProfileIsSetUp)
        {
            _inClubJoin = clubJoin;
        }

        public bool ShouldRapidPoll { get; set; }
        /// <summary>
        /// The flag is get-only and fixed at construction, so a different value needs a new
        /// HomeState, which CanDoState permits.
        /// </summary>
        public bool FitnessProfileIsSetUp { get; }

        protected override AppStateResult DoState()
        {
            // With no UserManager nothing starts, and the null NextState ends the loop in
            // AppStateMachine.Run.
            Dependencies.UserManager?.StartPolling();
            return new AppStateResult { NextState = null };
        }

        /// <summary>
        /// A HomeState may replace itself, for example when it is re-entered with a different
        /// profile flag.
        /// </summary>
        public override bool CanDoState(AppState appState)
        {
            // LoggedOutState is not listed, so a logout has to pass through LoggingOutState, and
            // InitialState and LoggingInState are refused.
            return appState is LoggingOutState ||
                appState is DeprecatedState ||
                appState is JoinState ||
                appState is HomeState;
        }

        public override void HandleOnResume()
        {
            // The base handling runs before polling restarts.
            base.HandleOnResume();
            Dependencies.UserManager?.StartPolling();
        }

        public override bool CanHandleIntent(LinkIntent intent)
        {
            // This mirrors the accepted list in AppStateMachine.IsLinkValid, so both lists must be
            // changed together.
            var handledIntents = new List<LinkIntent.IntentTypes>
            {
                LinkIntent.IntentTypes.Sessions,
                LinkIntent.IntentTypes.Exercises,
                LinkIntent.IntentTypes.TrackActivity,
                LinkIntent.IntentTypes.Workouts,
                LinkIntent.IntentTypes.FindAClub,
                LinkIntent.IntentTypes.LinkMember,
                LinkIntent.IntentTypes.CreateProfile,
                LinkIntent.IntentTypes.WeeklyView,
                LinkIntent.IntentTypes.KeyTag,
                LinkIntent.IntentTypes.ReferAFriend,
                LinkIntent.IntentTypes.Support,
                LinkIntent.IntentTypes.UpgradeMembership,
                LinkIntent.IntentTypes.InboxMessages,
                LinkIntent.IntentTypes.UrlLink,
                LinkIntent.IntentTypes.BlackcardGuest,
                LinkIntent.IntentTypes.FullScreenVideo,
                LinkIntent.IntentTypes.CrowdMeter,
                LinkIntent.IntentTypes.PaymentInformation,
                LinkIntent.IntentTypes.DigitalMembership,
                LinkIntent.IntentTypes.HomePerks,
                LinkIntent.IntentTypes.LiveWorkouts,
                LinkIntent.IntentTypes.PremiumContent,
                LinkIntent.IntentTypes.OnDemand,
                LinkIntent.IntentTypes.Join,
                LinkIntent.IntentTypes.QuickWorkouts,
                LinkIntent.IntentTypes.YouTubeVideo,
                LinkIntent.IntentTypes.ChooseClub,
                LinkIntent.IntentTypes.InClubJoin,
                LinkIntent.IntentTypes.ClubTour,
                LinkIntent.IntentTypes.PFClasses,
                LinkIntent.IntentTypes.GetToKnowLibrary,
                LinkIntent.IntentTypes.UpgradeBundlesMembership
            };

            if (intent.IntentType == LinkIntent.IntentTypes.InClubJoin)
            {
                // Checking an InClubJoin link has a side effect: it resets the saved club-join
                // state. Nothing waits for that to finish.
                _inClubJoin?.SaveClubJoinState(false);
            }

            // The list is checked first, and the base check decides only for other types. For
            // example, a Workouts link passes here, while an EmailVerification link falls through
            // to the base.
            return handledIntents.Contains(intent.IntentType) || base.CanHandleIntent(intent);
        }
    }
}
