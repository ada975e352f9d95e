/*
 * Join-flow state that does no work when it runs and returns no next state, so the machine stops
 * here with StartPage left for the caller to read.
 */
namespace LORVINOR.Core
{
    /// <summary>
    /// Join flow. Only a member-link request or Support is accepted as a link.
    /// </summary>
    public class JoinState : AppState
    {
        /// <summary>
        /// Join and ClubSelection share JoinPage's value, and Link and DirectMembershipLinking
        /// share LinkPage's, so a switch over this enum cannot tell them apart.
        /// </summary>
        public enum StartupPage
        {
            DecisionPage,
            JoinPage,
            LinkPage,
            Splash,
            ClubCode,
            Registration,
            HomeAccessMembership,
            ClaimEmailMobile,
            Join = JoinPage,
            ClubSelection = JoinPage,
            Link = LinkPage,
            DirectMembershipLinking = LinkPage
        }

        IInClubJoinHelper _inClubJoin;

        public StartupPage StartPage { get; internal set; }

        /// <summary>
        /// The defaults give DecisionPage and no helper, so an InClubJoin check then resets
        /// nothing.
        /// </summary>
        public JoinState(StartupPage startPage = StartupPage.DecisionPage, IInClubJoinHelper clubJoin = null)
        {
            StartPage = startPage;
            _inClubJoin = clubJoin;
        }

        protected override AppStateResult DoState()
        {
            return new AppStateResult { NextState = null };
        }

        /// <summary>
        /// HomeState is allowed, so a finished join can move straight into the signed-in state.
        /// LoggingInState and InitialState are refused.
        /// </summary>
        public override bool CanDoState(AppState appState)
        {
            return appState is LoggedOutState ||
                appState is LoggingOutState ||
                appState is HomeState ||
                appState is DeprecatedState;
        }

        public override bool CanHandleIntent(LinkIntent intent)
        {
            // Checking an InClubJoin link resets the saved club-join state, even though this state
            // refuses the link.
            if (intent.IntentType == LinkIntent.IntentTypes.InClubJoin)
            {
                _inClubJoin?.SaveClubJoinState(false);
            }

            return intent.IntentType == LinkIntent.IntentTypes.LinkMember ||
                intent.IntentType == LinkIntent.IntentTypes.Support ||
                base.CanHandleIntent(intent);
        }
    }
}
