/*
 * Covers perks, refer-a-friend and the inbox through AppSession sign-ins with seeded accounts. It
 * also adds AppSessionLines, an extension that finds an element number by the start of its screen
 * line and its text. The remote-content test builds a RemoteConfigContentView and reads its
 * Content through the host's main thread. Share checks use the Console helper reached through the
 * static import to capture output. Inbox checks read the badge from the AppBadgeServiceMock behind
 * Dependencies.
 */
using System.Linq;
using LORVINOR.Core;
using LORVINOR.Forms;
using LORVINOR.OSDepend.Mocks;
using Xamarin.Forms;
using Xunit;
using static LORVINOR.Tests.ProfileSettingsMembershipTests;

namespace LORVINOR.Tests
{
    /// <summary>Perks, refer a friend, inbox messages.</summary>
    [Collection("app")]
    public class PerksReferInboxTests
    {
        [Fact]
        public void AMemberSeesThePerksOfTheRemoteXamlAndANonMemberIsAskedToJoin()
        {
            // The member's session is disposed before the guest's session starts.
            using (var member = new AppSession())
            {
                Assert.StartsWith("== DashboardPage", member.SignIn("alex.rivera@example.com", "Classic#2024"));
                member.Run($"tap {member.Number("Perks]")}", "wait");
                Assert.StartsWith("== Member discounts", member.Screen);
                Assert.Contains("Pet insurance: 10% off your first year", member.Screen);
                Assert.DoesNotContain("Become a member to unlock exclusive discounts.", member.Screen);
            }

            using var guest = new AppSession();
            // This account signs in to LoginSelectionPage rather than the dashboard; Skip for now
            // goes on to it.
            Assert.StartsWith("== LoginSelectionPage", guest.SignIn("fiona.brooks@example.com", "Guest#2024"));
            guest.Run($"tap {guest.Number("Skip for now]")}", "wait");
            if (guest.Screen.StartsWith("== IntroEditProfilePage"))
                guest.Run($"tap {guest.Number("Maybe later]")}", "wait");
            guest.Run($"tap {guest.Number("Perks]")}", "wait");
            Assert.Contains("Become a member to unlock exclusive discounts.", guest.Screen);
            // Join is expected to lead the guest back to LoginSelectionPage.
            guest.Run($"tap {guest.Number("Join]")}");
            Assert.StartsWith("== LoginSelectionPage", guest.Screen);
        }

        [Fact]
        public void WithoutRemoteXamlThePerksShowTheirLocalContent()
        {
            using var app = new AppSession();
            // The view is created, and its Content later read, through app.Host.MainThread.Invoke,
            // so both happen on the host's main thread.
            var view = app.Host.MainThread.Invoke(() => new RemoteConfigContentView
            {
                // A remote property the settings hold no XAML for.
                RemoteXamlPropertyName = "RemotePremiumContentXaml",
                LocalFallbackClassName = "LORVINOR.Forms.RemotePFPerksContent"
            });
            // The wait gives the view time to fall back to the local class named above.
            app.Run("wait");

            Assert.IsType<RemotePFPerksContent>(app.Host.MainThread.Invoke(() => view.Content));
        }

        [Fact]
        public void AMemberInAPromotionSharesTheCodeAndSeesTheFriendsWhoJoined()
        {
            using var app = new AppSession();
            Assert.StartsWith("== DashboardPage", app.SignIn("carlos.diaz@example.com", "BlackCard#2024"));
            app.Run($"tap {app.Number("Refer]")}", "wait");
            Assert.Contains("Get up to 3 MONTHS FREE", app.Screen);

            // The share output must contain the referral path built from the account's code.
            var shared = Console(() => app.Run($"tap {app.Number("Share my code]")}", "wait"));
            Assert.Contains("/referral/CARLOS1003", shared);

            app.Run($"tap {app.Number("Check my referrals]")}", "wait");
            Assert.StartsWith("== My referrals", app.Screen);
            Assert.Contains("Ivy N.", app.Screen);
            // The dashboard's call to action: the XAML the remote configuration holds under the key the server names.
            Assert.Contains("You have earned 1 FREE MONTH!", app.Screen);
        }

        [Fact]
        public void AMemberWithoutAReferralCodeGetsOneMadeAndSharesIt()
        {
            using var app = new AppSession();
            Assert.StartsWith("== DashboardPage", app.SignIn("bianca.chen@example.com", "ClassicPlus#2024"));
            app.Run($"tap {app.Number("Refer]")}", "wait");
            Assert.StartsWith("== Refer a friend", app.Screen);

            // The server had no code for her: the app asked it to make one (CreateReferralsForUser) and read it again.
            Assert.Equal("BIANCA1002", (string)ProfileSettingsMembershipTests.Server.Get("bianca.chen@example.com", "ClassicPlus#2024", LORVINOR.APIProxy.GALDALIN.MobileServiceRoutes.GetUserReferrals)["referralCode"]);
            var shared = Console(() => app.Run($"tap {app.Number("Share my code]")}", "wait"));
            Assert.Contains("/referral/BIANCA1002", shared);
        }

        [Fact]
        public void InboxMessagesAreReadAndDeletedAndTheBadgeFollows()
        {
            using var app = new AppSession();
            Assert.StartsWith("== DashboardPage", app.SignIn("alex.rivera@example.com", "Classic#2024"));
            // The cast throws InvalidCastException unless the badge service is the mock.
            var badge = (AppBadgeServiceMock)Dependencies.AppBadgeService;
            // At sign-in the badge is expected to show three.
            Assert.Equal(3, badge.BadgeCount);

            app.Run("tap 1", "wait");
            Assert.Contains("3 / Inbox]", app.Screen);
            app.Run($"tap {app.Number("Inbox]")}", "wait");
            Assert.StartsWith("== Inbox", app.Screen);
            // The two-argument Number picks the "[tap" line that holds the message's title.
            app.Run($"tap {app.Number("[tap", "Holiday hours at your club")}", "wait");
            Assert.StartsWith("== Message", app.Screen);
            Assert.Contains("[web 1: https://pages.example/holiday-hours]", app.Screen);
            // Opening one message lowers the badge from 3 to 2.
            Assert.Equal(2, badge.BadgeCount);

            app.Run("back");
            // Each delete renumbers the screen, so the trashcan number is looked up again before
            // every tap until none is left.
            while (app.Screen.Contains("(trashcan)"))
                app.Run($"tap {app.Number("(trashcan)")}");
            Assert.Contains("No messages yet.", app.Screen);
            Assert.Equal(0, badge.BadgeCount);
        }
    }

    /// <summary>
    /// Screen-line lookups for AppSession, matching on a line's start as well as its text.
    /// </summary>
    static class AppSessionLines
    {
        /// <summary>The number of the element whose line starts with the kind and holds the text.</summary>
        public static int Number(this AppSession app, string kind, string text)
        {
            // First throws InvalidOperationException when no line starts with the kind and holds
            // the text.
            var line = app.Screen.Split('\n').First(l => l.StartsWith(kind) && l.Contains(text));
            // Reads the number between the first space and the first colon: in "[tap 2: Holiday
            // hours]" the space is at 4 and the colon at 6, so Substring(5, 1) gives "2".
            return int.Parse(line.Substring(line.IndexOf(' ') + 1, line.IndexOf(':') - line.IndexOf(' ') - 1));
        }
    }
}
