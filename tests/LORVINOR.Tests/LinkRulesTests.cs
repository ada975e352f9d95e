/*
 * Checks, with no app session running, how LinkIntent turns a link into an intent type and
 * parameters, and which app states accept which intents. Type builds a full link from a path under
 * one fixed base, so each assertion reads as path to intent. The first test covers segment
 * matching, letter case and query parsing. The second pins the names the routing switches on. The
 * third builds each state directly and asks it through CanHandleIntent.
 */
using LORVINOR.Core;
using Xunit;
using IntentTypes = LORVINOR.Core.LinkIntent.IntentTypes;

namespace LORVINOR.Tests
{
    /// <summary>
    /// The rules deep links rest on: the intent a link names (and the names the routing gives it), and which state takes
    /// which intent.
    /// </summary>
    public class LinkRulesTests
    {
        /// <summary>
        /// Only IntentType is read here, so parameters parsed from a query don't affect these
        /// assertions.
        /// </summary>
        static IntentTypes Type(string path) => new LinkIntent("https://orbitgym.example/" + path).IntentType;

        [Fact]
        public void ALinksFirstPathSegmentNamesItsIntentAndItsQueryGivesTheParameters()
        {
            // The leading mobile segment is passed over: the intent comes from the segment after
            // it, and a bare ClubTour with different letter case gives the same result, so
            // matching ignores case.
            Assert.Equal(IntentTypes.ClubTour, Type("mobile/clubtour"));
            Assert.Equal(IntentTypes.ClubTour, Type("ClubTour"));
            // Segments after the intent's own segment, such as 42 here, leave the type unchanged.
            Assert.Equal(IntentTypes.Exercises, Type("mobile/exercises/42"));
            Assert.Equal(IntentTypes.LiveWorkouts, Type("mobile/liveworkouts"));
            Assert.Equal(IntentTypes.InClubJoin, Type("mobile/inclubjoin"));
            // A segment that names nothing, or no segment after mobile, gives Unknown rather than
            // an exception.
            Assert.Equal(IntentTypes.Unknown, Type("mobile/nosuchpage"));
            Assert.Equal(IntentTypes.Unknown, Type("mobile"));
            // The query is not part of the matched segment: email-verification still resolves with
            // ?code attached.
            Assert.Equal(IntentTypes.EmailVerification, Type("mobile/email-verification?code=1"));
            Assert.Equal(IntentTypes.NetpulseMigration, Type("mobile/workouts?reason=userAuthFailure"));

            // Both pairs are split at '&' and '=' and kept under their query names.
            var join = new LinkIntent("https://orbitgym.example/mobile/join?clubId=c-101&offer=o-1");
            Assert.Equal(IntentTypes.Join, join.IntentType);
            Assert.Equal("c-101", join.Parameters["clubId"]);
            Assert.Equal("o-1", join.Parameters["offer"]);
            // A bare flag in the query (no '=') leaves the link and its other parameters as they are.
            var flagged = new LinkIntent("https://orbitgym.example/mobile/join?clubId=c-101&promo");
            Assert.Equal(IntentTypes.Join, flagged.IntentType);
            Assert.Equal("c-101", flagged.Parameters["clubId"]);
            // Built from a type alone, with no link, Parameters is an empty collection, not null,
            // since Assert.Empty fails on null.
            Assert.Empty(new LinkIntent(IntentTypes.ClubTour).Parameters);
        }

        /// <summary>
        /// Several paths here are also asserted in the first test under other names (clubtour,
        /// exercises, inclubjoin, join). Both tests can pass only if each such pair of enum names
        /// shares one value.
        /// </summary>
        [Fact]
        public void TheRoutingsNamesAreTheIntentsTheLinksAndPagesName()
        {
            // App.HandleLink and HomePage.HandleLink switch on these names: each is what a link (or a page) names.
            Assert.Equal(IntentTypes.SupportLink, Type("mobile/support?topic=billing"));
            Assert.Equal(IntentTypes.ProfileCreation, Type("mobile/createprofile"));
            // ClubTour at 280 and StartClubTour here come from the same link, so the two names are
            // equal values.
            Assert.Equal(IntentTypes.StartClubTour, Type("mobile/clubtour"));
            Assert.Equal(IntentTypes.ReferAMemberPage, Type("mobile/refer"));
            Assert.Equal(IntentTypes.ClubOccupancy, Type("mobile/crowdmeter"));
            Assert.Equal(IntentTypes.PaymentUserInfo, Type("mobile/paymentinformation"));
            Assert.Equal(IntentTypes.PfMembership, Type("mobile/digitalmembership"));
            Assert.Equal(IntentTypes.Vod, Type("mobile/premiumcontent"));
            Assert.Equal(IntentTypes.OnDemandWorkouts, Type("mobile/ondemand"));
            // The video_id query value does not affect the type.
            Assert.Equal(IntentTypes.BinARecord, Type("mobile/youtubevideo?video_id=abc"));
            Assert.Equal(IntentTypes.BlackCard, Type("mobile/blackcardguest"));
            Assert.Equal(IntentTypes.PerkCategory, Type("mobile/homeperks"));
            Assert.Equal(IntentTypes.MemberAccess, Type("mobile/linkmember"));
            Assert.Equal(IntentTypes.MemberPerksInGratitude, Type("mobile/inclubjoin"));
            Assert.Equal(IntentTypes.LogAnActivity, Type("mobile/trackactivity"));
            Assert.Equal(IntentTypes.ViewWorkouts, Type("mobile/exercises"));
            Assert.Equal(IntentTypes.PredefinedWorkouts, Type("mobile/quickworkouts"));
            Assert.Equal(IntentTypes.MyGoals, Type("mobile/pfclasses"));
            Assert.Equal(IntentTypes.ClubFinderFlow, Type("mobile/chooseclub"));
            // The join path gives Join at 291 and SignIn here, so those names share a value too.
            Assert.Equal(IntentTypes.SignIn, Type("mobile/join"));

            // What the pages build reaches the same cases: add an activity, open an exercise, the help of a failed link.
            Assert.Equal(IntentTypes.LogAnActivity, new LinkIntent(IntentTypes.Activities).IntentType);
            // A type passed to the constructor resolves to its routing name, as Activities does on
            // the line above.
            Assert.Equal(IntentTypes.ViewWorkouts, new LinkIntent(IntentTypes.Exercise).IntentType);
            // With a link as the second argument, the type still comes from the intent type given,
            // mapped to SupportLink.
            Assert.Equal(IntentTypes.SupportLink, new LinkIntent(IntentTypes.SettingsNeedHelp, "http://localhost/?barcode=1").IntentType);
        }

        [Fact]
        public void EachStateTakesOnlyTheLinksItCanShow()
        {
            // The same four intents are reused across every state below.
            var support = new LinkIntent("https://orbitgym.example/mobile/support");
            var tour = new LinkIntent("https://orbitgym.example/mobile/clubtour");
            var linkMember = new LinkIntent("https://orbitgym.example/mobile/linkmember");
            var verification = new LinkIntent("https://orbitgym.example/mobile/email-verification");

            // Among these links, support is the one that every state except LoggingOutState
            // accepts.
            Assert.True(new LoggedOutState().CanHandleIntent(support));
            Assert.False(new LoggedOutState().CanHandleIntent(tour));
            Assert.False(new LoggedOutState().CanHandleIntent(linkMember));

            // Among the states built here, only JoinState and HomeState accept the membership
            // link. This test asserts JoinState accepts it.
            Assert.True(new JoinState().CanHandleIntent(linkMember));
            Assert.True(new JoinState().CanHandleIntent(support));
            Assert.False(new JoinState().CanHandleIntent(tour));

            var home = new HomeState(true);
            Assert.True(home.CanHandleIntent(tour));
            Assert.True(home.CanHandleIntent(support));
            Assert.True(home.CanHandleIntent(new LinkIntent("https://orbitgym.example/mobile/quickworkouts")));
            // A signed-in home state refuses email verification, and it refuses an Unknown intent
            // as well.
            Assert.False(home.CanHandleIntent(verification));
            Assert.False(home.CanHandleIntent(new LinkIntent("https://orbitgym.example/mobile/nosuchpage")));

            // LoggingOutState is built with null and refuses even the support link.
            Assert.False(new LoggingOutState(null).CanHandleIntent(support));
        }
    }
}
