/*
 * Drives AppSession through text commands and checks the printed screen after deep links,
 * left-menu taps, signing out, and the debug pages of a session started in the Development
 * environment. Printed captures console output around a single command, so browser hand-offs
 * ("[phone] open ...") can be asserted. Tap and MenuTap look up an element number in the current
 * screen text before tapping, so each must follow a step that has left the wanted screen showing.
 * The tests also read shared state through Dependencies (state machine, cache, services). The
 * class is in the "app" collection, so xUnit runs it in turn with the other classes of that
 * collection rather than in parallel.
 */
using System;
using System.IO;
using System.Linq;
using LORVINOR.APIProxy.Mock;
using LORVINOR.Core;
using Xunit;
using static LORVINOR.Tests.BillingTests;

namespace LORVINOR.Tests
{
    /// <summary>
    /// The menu and link jobs through the app: deep links, the left menu's other items, signing out, the debug pages.
    /// </summary>
    [Collection("app")]
    public class MenuAndLinkTests
    {
        /// <summary>Runs the command and answers what the phone printed meanwhile (the browser stand-in's "[phone] open ...").</summary>
        internal static string Printed(AppSession app, string command)
        {
            // The wait comes before the redirect, so output from work still pending after earlier
            // commands goes to the real console and not into the capture.
            app.Run("wait");
            // The current writer is kept so it can be put back; only what is written while the one
            // command runs is captured.
            var screen = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                app.Run(command);
            }
            finally
            {
                // Restoring in finally means a command that throws cannot leave Console redirected
                // for later tests in the collection.
                Console.SetOut(screen);
            }
            // Answers all text written to Console.Out while the command ran, which the tests
            // search for the "[phone] ..." lines.
            return printed.ToString();
        }

        /// <summary>Taps the element whose line holds the text, on the screen as it is now.</summary>
        static string Tap(AppSession app, string text) => app.Run($"tap {app.Number(text)}");

        /// <summary>Taps a menu item as a user does, a moment after the last (the menu ignores a second tap that comes too soon).</summary>
        static string MenuTap(AppSession app, string text)
        {
            // Number inside Tap reads the screen after this wait, so the element number comes from
            // the settled screen.
            app.Run("wait");
            return Tap(app, text);
        }

        [Fact]
        public void ALinkOpensTheScreenItsIntentRoutesTo()
        {
            // The Support link carries a query (topic=billing); the page is expected to show the
            // profile's first name, and back returns to the dashboard.
            using var app = SignedIn("bianca.chen@example.com", "ClassicPlus#2024");

            app.Run("link https://orbitgym.example/mobile/support?topic=billing", "wait");
            Assert.StartsWith("== Support", app.Screen);
            Assert.Contains("[button 1: Done]", app.Screen);
            Assert.Contains("First name = Bianca", app.Screen);
            app.Run("back", "wait");
            Assert.StartsWith("== DashboardPage", app.Screen);

            // A path without the /mobile/ segment is also routed, here to the full-screen club
            // tour video.
            app.Run("link https://orbitgym.example/clubtour", "wait");
            Assert.StartsWith("== FullscreenVideoPage", app.Screen);
            app.Run("back", "wait");

            app.Run("link https://orbitgym.example/mobile/trackactivity", "wait");
            Assert.StartsWith("== Activity", app.Screen);

            // homeperks is expected to switch the dashboard to its second tab, shown as "*Perks".
            app.Run("link https://orbitgym.example/mobile/homeperks", "wait");
            Assert.Contains("[tab 2: *Perks]", app.Screen);

            app.Run("link https://orbitgym.example/mobile/quickworkouts", "wait");
            Assert.StartsWith("== PredefinedWorkoutsCardPage", app.Screen);
        }

        [Fact]
        public void ASignedOutUserGetsSupportAtOnceAndAnyOtherLinkOnceSignedIn()
        {
            // A fresh session with no stored sign-in, which starts on LoginPage as the back step
            // below shows.
            using var app = new AppSession();

            app.Run("link https://orbitgym.example/mobile/support", "wait");
            Assert.StartsWith("== Support", app.Screen);
            app.Run("back", "wait");
            Assert.StartsWith("== LoginPage", app.Screen);

            // A link that names no intent is dropped; one the state refuses while signed out is kept, and opened by the
            // home state after sign-in.
            app.Run("link https://orbitgym.example/mobile/nosuchpage", "wait");
            // An unknown path leaves PendingLink null, so nothing is opened after a later sign-in.
            Assert.Null(Dependencies.StateMachine.PendingLink);
            app.Run("link https://orbitgym.example/mobile/clubtour", "wait");
            Assert.StartsWith("== LoginPage", app.Screen);
            Assert.Equal(LinkIntent.IntentTypes.ClubTour, Dependencies.StateMachine.PendingLink?.IntentType);
            // Signing in lets the home state open the stored club tour link; PendingLink is null
            // afterwards, so it is opened once.
            app.SignIn("bianca.chen@example.com", "ClassicPlus#2024");
            app.WaitFor("== FullscreenVideoPage");
            Assert.StartsWith("== FullscreenVideoPage", app.Screen);
            Assert.Null(Dependencies.StateMachine.PendingLink);
        }

        [Fact]
        public void TheMenusOtherItemsOpenTheirPagesOrTheBrowser()
        {
            using var app = SignedIn("bianca.chen@example.com", "ClassicPlus#2024");
            // Element 1 opens the left menu here; Legal and Help are tapped first because Number
            // only finds items that are on the screen at that moment.
            app.Run("tap 1", "wait");
            Tap(app, "Legal]");
            Tap(app, "Help]");
            Assert.Contains("[phone] open https://orbitgym.example/privacy-policy", Printed(app, $"tap {app.Number("Privacy policy]")}"));
            Assert.Contains("[phone] open https://orbitgym.example/terms-use", Printed(app, $"tap {app.Number("Terms of use]")}"));
            Assert.Contains("[phone] open https://www.orbitgym.example/mobileapp/FAQ", Printed(app, $"tap {app.Number("FAQ]")}"));

            // MenuTap waits before tapping, since these taps follow earlier taps on the same menu
            // closely.
            MenuTap(app, "Get app support]");
            Assert.StartsWith("== Support", app.Run("wait"));
            app.Run("back");
            MenuTap(app, "Inbox]");
            Assert.StartsWith("== Inbox", app.Run("wait"));
            app.Run("back");
            MenuTap(app, "Scan and learn]");
            Assert.StartsWith("== Scan and learn", app.Run("wait"));
            Assert.Contains("[camera 1: scanning]", app.Screen);

            app.Run("back");
            // Welcome packet is looked up only after My account is tapped; the page is expected to
            // embed the booklet URL in a web view.
            Tap(app, "My account]");
            MenuTap(app, "Welcome packet]");
            Assert.StartsWith("== Welcome packet", app.Run("wait"));
            Assert.Contains("[web 1: https://orbitgymd8.prod.example/about-orbit-gym/welcome-booklet]", app.Screen);

            app.Run("back");
            Tap(app, "My club]");
            MenuTap(app, "Club tour]");
            Assert.StartsWith("== FullscreenVideoPage", app.Run("wait"));

            // The short row's Settings (wearables are on here; else its Workouts, the quick workouts link).
            app.Run("back");
            MenuTap(app, "Settings]");
            Assert.StartsWith("== Settings", app.Run("wait"));
        }

        [Fact]
        public void SigningOutClearsTheStoreTheCacheAndTheInboxAndSigningInAgainWorks()
        {
            using var app = SignedIn("bianca.chen@example.com", "ClassicPlus#2024");
            // The secure store is a JSON file in the session's data directory, so the test reads
            // it directly to see which tokens it holds.
            var store = Path.Combine(app.DataDir, "securestorage.json");
            Assert.Contains("OAuthRefreshToken", File.ReadAllText(store));
            // An hour's expiry means the probe can only vanish during the test by being cleared at
            // sign-out, not by timing out.
            Dependencies.Caching.Set("signing-out-probe", "cached", TimeSpan.FromHours(1));

            app.Run("tap 1", "wait");
            Tap(app, "Log out]");
            Assert.Contains("Are you sure you want to log out?", app.Screen);
            // Answering No keeps the user signed in and on the menu, so the same Log out item is
            // tapped again below.
            Tap(app, "No]");
            Assert.StartsWith("== LeftSideMenu", app.Screen);
            Tap(app, "Log out]");
            Tap(app, "Yes]");
            app.Run("wait");

            Assert.StartsWith("== LoginPage", app.Screen);
            // The state machine must be in LoggedOutState, and the store must hold no OAuth or
            // PFXID entries.
            Assert.IsType<LoggedOutState>(Dependencies.StateMachine.CurrentState);
            Assert.DoesNotContain("OAuth", File.ReadAllText(store));
            Assert.DoesNotContain("PFXID", File.ReadAllText(store));
            Assert.False(Dependencies.Caching.Exists("signing-out-probe"));

            // Signing in again on the same data directory writes a new refresh token into the
            // cleared store.
            app.SignIn("bianca.chen@example.com", "ClassicPlus#2024");
            Assert.StartsWith("== DashboardPage", app.Screen);
            Assert.Contains("OAuthRefreshToken", File.ReadAllText(store));
        }

        [Fact]
        public void TheDebugPagesOpenAndTheMockCheckInServiceSwitchesOnAndBack()
        {
            // The Development environment name is what this test relies on to find the Debug entry
            // under Legal.
            using var app = new AppSession(environmentName: "Development");
            app.SignIn("dana.kim@example.com", "Trial#2024");
            // This account may be shown the profile intro first; Maybe later dismisses it so the
            // menu can be opened.
            if (app.Screen.StartsWith("== IntroEditProfilePage"))
                app.Run($"tap {app.Number("Maybe later]")}", "wait");
            app.Run("tap 1", "wait");
            Tap(app, "Legal]");
            Tap(app, "Debug]");
            Assert.StartsWith("== Debug", app.Run("wait"));

            // Each pair is a Debug page button and the title its page starts with; after each
            // page, back must land on Debug again before the next tap.
            foreach (var (button, title) in new[]
            {
                ("Salesforce Logs]", "== SalesforceLogsPage"), ("Inbox Messages Debug Settings]", "== Inbox Messages Debug Settings"),
                ("Scanner Debug Page]", "== ScannerDebugPage"), ("Deep Links Test Page]", "== Deep Links Test"),
                ("Command Debouncing Test]", "== CommandDebouncerTestPage"), ("Styling Page]", "== CommonStylingPage"),
                ("Remote Layouts Test]", "== RemoteLayoutTestPage"), ("Test Canvas]", "== TestPage"),
                ("Choose a Club]", "== Choose a Club"), ("Members Only Page]", "== BlockedFeaturePage"),
            })
            {
                Tap(app, button);
                Assert.StartsWith(title, app.Run("wait"));
                app.Run("back", "wait");
                Assert.StartsWith("== Debug", app.Screen);
            }

            Tap(app, "Checkin History Debug Settings]");
            // Flipping the switch on Checkin History Debug Settings is expected to swap
            // Dependencies.GALDALINServices for MockServices.
            app.Run("wait", $"toggle {app.Number("[switch")}");
            Assert.IsType<MockServices>(Dependencies.GALDALINServices);
            app.Run("back", "back", "wait");
            Tap(app, "My club]");
            Tap(app, "Check-in history]");
            // With the mock in place, the check-in history is expected to be empty.
            Assert.Contains("No check-ins yet.", app.Run("wait"));

            app.Run("back", "wait");
            Tap(app, "Debug]");
            app.Run("wait");
            Tap(app, "Checkin History Debug Settings]");
            app.Run("wait");
            // The second toggle restores the server-backed GALDALINServices.
            app.Run($"toggle {app.Number("[switch")}");
            Assert.IsType<GALDALINServices>(Dependencies.GALDALINServices);
            app.Run("back", "back", "wait");
            Tap(app, "Check-in history]");
            // The month the mock answered stays cached for a minute; the month before comes from the server.
            app.Run("wait", "tap 1", "wait");
            // First day of the previous month: with the day of month at 15, AddDays(1 - 15) goes
            // back to day 1, and AddMonths(-1) gives day 1 of the month before.
            var before = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(-1);
            var seed = Seed();
            // The newest seeded check-in in the half-open range [before, before + 1 month); MaxBy
            // yields null if there is none, and newest.DateTime would then throw.
            var newest = seed.FindByEmail("dana.kim@example.com").Checkins.Where(c => c.DateTime >= before && c.DateTime < before.AddMonths(1)).MaxBy(c => c.DateTime);
            Assert.Contains($"{before:MMMM yyyy}", app.Screen);
            // The newest check-in is expected as item 3, with its date in "MMM dd" form, and the
            // seeded club's name closes that line.
            Assert.Contains($"[item 3: {newest.DateTime:MMM dd} / ", app.Screen);
            Assert.Contains(seed.FindClub(newest.ClubId).Club.Name + "]", app.Screen);

            // The deep links test page hands an intent to the app by its name.
            app.Run("back", "wait");
            Tap(app, "Debug]");
            app.Run("wait");
            Tap(app, "Deep Links Test Page]");
            app.Run("wait");
            // Typing the intent name filters the list, so the first "[item" line is the
            // LiveWorkouts entry.
            app.Run($"type {app.Number("Search deep links")} LiveWorkouts", "wait");
            Tap(app, "[item");
            Assert.StartsWith("== Live workouts", app.Run("wait"));
        }
    }
}
