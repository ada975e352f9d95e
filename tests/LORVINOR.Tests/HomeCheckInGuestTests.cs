/*
 * Drives the running app through AppSession's text commands ("tap", "back", "wait", "link") to
 * check the dashboard, the left menu, the check-in keytag and the guest invitations. HomeJobs
 * holds the shared helpers: the page on top, a walk over its logical children, element numbers
 * read from the printed screen, and a remote configuration rebuilt from the settings file. The
 * figures the screen must show are read from the in-process server or the seed file, so each
 * assertion compares the UI with what the server holds. Every class is in the xUnit "app"
 * collection, so these tests never run in parallel against the one host and its global
 * registrations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LORVINOR.APIProxy.GALDALIN;
using LORVINOR.Core;
using LORVINOR.Forms;
using LORVINOR.Host;
using LORVINOR.Utilities;
using Newtonsoft.Json.Linq;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;

namespace LORVINOR.Tests
{
    /// <summary>What the home, check-in and guest jobs share: the page on top, the views it holds, remote config as a test sets it.</summary>
    static class HomeJobs
    {
        /// <summary>
        /// The last visible page is the one on top, for example a keytag page pushed over the
        /// dashboard.
        /// </summary>
        public static Page Top(AppSession app) => Screen.VisiblePages(app.Host.App).Last();

        /// <summary>
        /// Depth-first and pre-order: each child is yielded before its own children, so the first
        /// match of a type is the earliest one in the tree.
        /// </summary>
        public static IEnumerable<Element> Descendants(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                yield return child;
                foreach (var below in Descendants(child))
                    yield return below;
            }
        }

        /// <summary>The number of the element listed next after the last line that holds the text.</summary>
        public static int NumberAfter(AppSession app, string text)
        {
            var lines = app.Screen.Split('\n').ToList();
            // Searching from the end picks the last line that holds the text, in case the text
            // appears more than once on the screen.
            var start = lines.FindLastIndex(l => l.Contains(text));
            Assert.True(start >= 0, $"'{text}' is not on the screen:\n{app.Screen}");
            var line = lines.Skip(start + 1).First(l => l.StartsWith("["));
            // The first later line starting with "[" is an element line; for "[tap 7: X]",
            // Substring(1) drops the bracket and splitting on space and colon gives "tap", "7",
            // "", "X]", so index 1 yields 7.
            return int.Parse(line.Substring(1).Split(' ', ':')[1]);
        }

        /// <summary>The remote config the app reads from now on: settings.json's values with these changed.</summary>
        public static void RemoteConfiguration(params (string Key, string Value)[] changes)
        {
            // The file named by LORVINOR_SETTINGS is read afresh on every call, so each call
            // starts from the file's values: changes from an earlier call are dropped, not
            // stacked.
            var settings = JObject.Parse(File.ReadAllText(System.Environment.GetEnvironmentVariable("LORVINOR_SETTINGS")));
            var values = settings["RemoteConfiguration"].ToObject<Dictionary<string, string>>();
            foreach (var (key, value) in changes)
                values[key] = value;
            Dependencies.Register<Core.Interfaces.IRemoteConfiguration, OSDepend.RemoteConfigurationMock>(new OSDepend.RemoteConfigurationMock(values));
            // Registering the configuration alone does not change what the app uses; GetLatest
            // must fetch from it. The test waits up to 20 seconds for its callback and fails if
            // the callback reports an error or never comes.
            var fetched = new TaskCompletionSource<bool>();
            AppConfiguration.GetLatest((configuration, error) => fetched.TrySetResult(error == null));
            Assert.True(fetched.Task.Wait(TimeSpan.FromSeconds(20)) && fetched.Task.Result);
        }

        public static string SignInPastIntro(AppSession app, string email, string password)
        {
            // Depending on the account, sign-in may stop on LoginSelectionPage or
            // IntroEditProfilePage, and each is passed with its own button. The second check reads
            // app.Screen because the first tap may have changed the screen.
            var screen = app.SignIn(email, password);
            if (screen.StartsWith("== LoginSelectionPage"))
                app.Run($"tap {app.Number("Skip for now")}");
            if (app.Screen.StartsWith("== IntroEditProfilePage"))
                app.Run($"tap {app.Number("Maybe later")}");
            return app.WaitFor("== DashboardPage");
        }

        /// <summary>Reads the QR code the keytag view shows (the image the barcode service drew).</summary>
        public static string ReadKeytagQrCode(AppSession app)
        {
            // The view's image may not be set yet, so this polls up to 20 times at 100 ms, about
            // two seconds, before reading it.
            for (int i = 0; i < 20 && KeytagImage(app)?.Source == null; i++)
                Thread.Sleep(100);
            // The barcode image is expected as a StreamImageSource; its stream is decoded into a
            // bitmap with SkiaSharp.
            var source = (StreamImageSource)KeytagImage(app).Source;
            using (var stream = source.Stream(CancellationToken.None).Result)
            using (var bitmap = SKBitmap.Decode(stream))
            {
                // ZXing's Gray8 source takes one byte per pixel, row by row, so the pixel at (x,
                // y) goes at y × width + x. Each byte is the plain average of red, green and blue;
                // for example, (255, 0, 0) gives 85.
                var gray = new byte[bitmap.Width * bitmap.Height];
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        var pixel = bitmap.GetPixel(x, y);
                        gray[y * bitmap.Width + x] = (byte)((pixel.Red + pixel.Green + pixel.Blue) / 3);
                    }
                var result = new ZXing.BarcodeReaderGeneric().Decode(new ZXing.RGBLuminanceSource(gray, bitmap.Width, bitmap.Height, ZXing.RGBLuminanceSource.BitmapFormat.Gray8));
                // Null when no code is found in the image, so the caller's equality assertion
                // fails instead of this method throwing.
                return result?.Text;
            }
        }

        /// <summary>
        /// Runs on the app's main thread because it walks the live view tree; returns null when the
        /// top page holds no keytag view.
        /// </summary>
        static Image KeytagImage(AppSession app) =>
            app.Host.MainThread.Invoke(() => Descendants(Top(app)).OfType<KeyTagBaseView>().FirstOrDefault()?.KeyTagImage);

        /// <summary>
        /// The level the app last set on the host's brightness service.
        /// </summary>
        public static float Brightness => ((HostBrightnessService)Dependencies.BrightnessService).Brightness;
    }

    [Collection("app")]
    public class HomeDashboardTests
    {
        [Fact]
        public void ABlackCardMemberSeesTheirWeekMonthAndClubOnTheDashboard()
        {
            using var app = new AppSession();
            // He logs two activities today, so his week holds some.
            foreach (var (sport, minutes, calories) in new[] { ("s-501", 30, 250), ("s-502", 20, 150) })
                ProfileSettingsMembershipTests.Server.Send(HttpMethod.Post, "carlos.diaz@example.com", "BlackCard#2024", MobileServiceRoutes.CreateActivity,
                    new { date = DateTime.UtcNow, type = "SPORT", galdalinWorkoutId = sport, durationInSeconds = minutes * 60, caloriesBurned = calories });
            // Sign-in comes after both posts, so the dashboard's first load includes them; "wait"
            // then lets its figures arrive.
            var screen = app.SignIn("carlos.diaz@example.com", "BlackCard#2024");
            screen = app.Run("wait");

            // The figures the server holds for him: his week's summary, his activities of this month, his home club's crowd.
            var store = Server.Store.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
            var today = DateTime.Today;
            var monthStart = new DateTime(today.Year, today.Month, 1);
            // The week starts on the culture's first day. If today is Wednesday and weeks start on
            // Sunday, (3 − 0 + 7) % 7 = 3 days back; if today is Sunday and weeks start on Monday,
            // (0 − 1 + 7) % 7 = 6, back to Monday. The +7 keeps the remainder from going negative.
            var weekStart = today.AddDays(-(((int)today.DayOfWeek - (int)System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7));
            var activities = ProfileSettingsMembershipTests.Server.Get("carlos.diaz@example.com", "BlackCard#2024", MobileServiceRoutes.GetActivities)["activities"];
            var month = activities.Where(a => (DateTime)a["activityDate"] >= monthStart && (DateTime)a["activityDate"] < monthStart.AddMonths(1)).ToList();
            // The summary is asked for the seven days from weekStart, sent in UTC as
            // yyyy-MM-ddTHH:mm:ssZ, so it covers the week the app shows.
            var week = ProfileSettingsMembershipTests.Server.Get("carlos.diaz@example.com", "BlackCard#2024", MobileServiceRoutes.GetActivitySummary
                + $"?startDate={weekStart.ToUniversalTime():yyyy-MM-ddTHH:mm:ssZ}&endDate={weekStart.AddDays(7).ToUniversalTime():yyyy-MM-ddTHH:mm:ssZ}");
            // The occupancy comes from the seed store's club c-101, not from the server, and must
            // equal the crowd meter's value.
            var occupancy = Server.Store.Occupancy(store.FindClub("c-101"));

            Assert.StartsWith("== DashboardPage ==", screen);
            Assert.Contains("[tap 2: Springfield Downtown]", screen);
            Assert.Contains($"CrowdMeterIndicator, Value={occupancy}]", screen);
            // The weekly view: its title, the minutes and their goal, then the week's activity count and calories; the month's bar graph: calories, then minutes.
            var lines = screen.Split('\n').Select(l => l.Trim()).ToList();
            // The heading's two lines come out joined with no space, so it is matched as "Your
            // weekat a glance".
            var weekly = lines.IndexOf("Your weekat a glance");
            Assert.True(weekly >= 0, screen);
            // The count and calories are the fifth and sixth lines after the heading in the
            // printed layout; the server's JSON values are compared as strings.
            Assert.Equal(new[] { (string)week["activityCount"], (string)week["caloriesBurned"] }, lines.Skip(weekly + 5).Take(2));
            // The month's heading is any other line ending in "at a glance", so it is found
            // without knowing the month's name.
            var monthly = lines.FindIndex(l => l.EndsWith("at a glance") && l != "Your weekat a glance");
            Assert.True(monthly >= 0, screen);
            Assert.Equal(month.Sum(a => (int?)a["caloriesBurned"] ?? 0).ToString(), lines[monthly + 2]);
            // Activities with no value count as zero, and minutes are whole by integer division;
            // for example, 1800 + 1200 seconds gives 50.
            Assert.Equal((month.Sum(a => (int?)a["durationInSeconds"] ?? 0) / 60).ToString(), lines[monthly + 3]);
            foreach (var tab in new[] { "*Home]", "Perks]", "Workouts]", "Black Card]", "Refer]" })
                Assert.Contains(tab, screen);

            // For a Black Card member, the Black Card tab opens the guest list.
            screen = app.Run($"tap {app.Number("Black Card]")}");
            Assert.StartsWith("== Black Card guests ==", screen);
        }

        [Fact]
        public void TheLeftMenuOpensOneGroupAtATimeAndItsItemsOpenTheirPages()
        {
            using var app = new AppSession();
            app.SignIn("alex.rivera@example.com", "Classic#2024");

            // Element 1 on the dashboard is the menu button.
            var screen = app.Run("tap 1");
            Assert.StartsWith("== LeftSideMenu ==", screen);
            Assert.DoesNotContain("Goals]", screen);

            // A group's header opens it; opening another closes the first.
            screen = app.Run($"tap {app.Number("Profile]") - 1}");
            Assert.Contains("Goals]", screen);
            Assert.DoesNotContain("Find a club]", screen);
            screen = app.Run($"tap {app.Number("My club]") - 1}");
            Assert.Contains("Find a club]", screen);
            Assert.DoesNotContain("Goals]", screen);

            // The menu takes one choice at a time (a second tap within half a second is dropped): the member looks, then taps.
            app.Run("wait");
            screen = app.Run($"tap {app.Number("Find a club]")}");
            Assert.IsType<ChooseAClubPage>(HomeJobs.Top(app));
        }

        [Fact]
        public void ANonMemberSeesTheDefaultClubABlockedKeytagAndAnOfferToJoin()
        {
            using var app = new AppSession();
            // This account goes through the intro pages, which SignInPastIntro passes before the
            // dashboard.
            var screen = HomeJobs.SignInPastIntro(app, "fiona.brooks@example.com", "Guest#2024");

            // No home club: the crowd meter shows the club that settings name.
            Assert.Contains("[tap 2: Springfield Downtown]", screen);

            // Element 3 opens check-in; for an account with no membership, it shows the blocked
            // feature and a join offer.
            screen = app.Run("tap 3");
            Assert.IsType<MainCheckInPage>(HomeJobs.Top(app));
            Assert.Contains("This feature is for members only.", screen);
            Assert.Contains("Join today]", screen);

            app.Run("back");
            // The same account on the Black Card tab gets the join prompt rather than an upgrade.
            screen = app.Run($"tap {app.Number("Black Card]")}");
            Assert.Contains("Bringing a guest is a member perk. Join to invite guests.", screen);
            Assert.Contains("Join now]", screen);
        }
    }

    [Collection("app")]
    public class CheckInTests
    {
        [Fact]
        public void AMemberShowsTheKeytagTheServerHoldsOnABrightScreen()
        {
            using var app = new AppSession();
            app.SignIn("carlos.diaz@example.com", "BlackCard#2024");

            // "wait" after the tap lets the keytag's data and image load before the screen is
            // read.
            var screen = app.Run("tap 3", "wait");

            Assert.StartsWith("== Keytag ==", screen);
            // Exactly one keytag view is on the page, and for this account it is the Black Card
            // one.
            Assert.IsType<BlackCardKeytagView>(HomeJobs.Descendants(HomeJobs.Top(app)).OfType<KeyTagBaseView>().Single());
            Assert.Contains("10030003", screen);
            // The printed number and the QR code decoded from the image must both be the keytag
            // number the server holds.
            Assert.Equal("10030003", HomeJobs.ReadKeytagQrCode(app));
            Assert.Contains("Massage Chairs", screen);
            Assert.Contains("Invite a guest", screen);
            // Brightness is 1.0 while the keytag is up and 0.5 again on the dashboard.
            Assert.Equal(1.0f, HomeJobs.Brightness);
            // While the keytag is up, Android's pause and resume send the pages no events; back home they do again.
            bool PageEventsOnPauseAndResume() => app.Host.MainThread.Invoke(() => Xamarin.Forms.PlatformConfiguration.AndroidSpecific.AppCompat.Application.GetSendAppearingEventOnResume(app.Host.App)
                || Xamarin.Forms.PlatformConfiguration.AndroidSpecific.AppCompat.Application.GetSendDisappearingEventOnPause(app.Host.App));
            // False here means both flags are off.
            Assert.False(PageEventsOnPauseAndResume());

            screen = app.Run("back");
            Assert.StartsWith("== DashboardPage ==", screen);
            Assert.Equal(0.5f, HomeJobs.Brightness);
            // After going back, at least one of the flags is on again.
            Assert.True(PageEventsOnPauseAndResume());

            // With guests switched off, the keytag offers no guest invitation.
            HomeJobs.RemoteConfiguration(("FeatureToggles_EnableBlackCardGuest", "false"));
            screen = app.Run("tap 3", "wait");
            Assert.StartsWith("== Keytag ==", screen);
            Assert.DoesNotContain("Invite a guest", screen);
        }

        [Fact]
        public void EachMembershipTypeGetsItsKeytagView()
        {
            using var app = new AppSession();
            app.SignIn("carlos.diaz@example.com", "BlackCard#2024");
            // Opening check-in leaves a ContentPageBase on top, which the view factory takes as
            // its page.
            app.Run("tap 3");

            // Views are Xamarin.Forms elements, so they are built on the main thread; every type
            // gets a view from the same context and view model, and only the view's type is kept.
            var views = app.Host.MainThread.Invoke(() =>
            {
                var page = (ContentPageBase)HomeJobs.Top(app);
                var context = new KeytagServiceBaseContext(Dependencies.UserManager);
                return new[] { UserMembershipType.Classic, UserMembershipType.ClassicPlus, UserMembershipType.BlackCard, UserMembershipType.BlackCardPlus,
                        UserMembershipType.DigitalOnly, UserMembershipType.GuestOnly, UserMembershipType.NoMembership, UserMembershipType.Peloton }
                    .Select(type => context.GetCurrentView(type, KeytagServiceBase.GetMainCheckInViewModel(page), page).GetType()).ToList();
            });

            // Paired by position with the types above: Black Card Plus shares the Black Card view,
            // Digital-only gets the club trial view, guest-only gets the locked guest view, no
            // membership gets the blocked view, and the last type gets the check-in view with no
            // keytag.
            Assert.Equal(new[] { typeof(ClassicKeytagView), typeof(ClassicPlusKeytagView), typeof(BlackCardKeytagView), typeof(BlackCardKeytagView),
                typeof(ClubTrialKeytagView), typeof(BCGuestLockedView), typeof(BlockedFeatureView), typeof(NoKeyTagCheckInView) }, views);
        }

        [Fact]
        public void TheKeytagScreenGoesBackHomeWhenItExpires()
        {
            using var app = new AppSession();
            // Set before sign-in, so the session reads an expiration of 0 and the keytag leaves
            // straight back to the dashboard.
            HomeJobs.RemoteConfiguration(("Settings_KeytagScreenExpirationDuration", "0"));
            app.SignIn("bianca.chen@example.com", "ClassicPlus#2024");

            app.Run("tap 3");
            var screen = app.WaitFor("== DashboardPage");

            Assert.StartsWith("== DashboardPage ==", screen);
        }

        [Fact]
        public void WithoutTheNewKeytagTheOlderPagesOpenAfterTheQuestionnaire()
        {
            using var app = new AppSession();
            // The older keytag pages and the questionnaire are switched on together, and guests
            // are switched off.
            HomeJobs.RemoteConfiguration(("FeatureToggles_EnableNewKeyTag", "false"), ("FeatureToggles_ShowKeytagQuestionnaire", "true"), ("Settings_KeyTagQuestionnaireExpirationDelay", "1440"),
                ("FeatureToggles_EnableBlackCardGuest", "false"));
            app.SignIn("carlos.diaz@example.com", "BlackCard#2024");
            // Removing the stored time makes the questionnaire due again, whatever an earlier run
            // saved.
            KVPStore.RemoveValueAsync(KeyTagQuestionnaireViewModel.TimeWhenShowScreenKey).Wait();

            app.Run("tap 3", "wait");
            Assert.IsType<KeyTagQuestionnairePage>(HomeJobs.Top(app));
            // Accepting opens the older Black Card barcode page with the member's keytag number.
            var screen = app.Run($"tap {app.Number("I accept")}", "wait");
            Assert.IsType<BCMemberBarcodePage>(HomeJobs.Top(app));
            Assert.Contains("10030003", screen);
            // guests switched off: the keytag offers no guest invitation
            Assert.DoesNotContain("Invite a guest", screen);

            // Once answered, the questionnaire waits its delay (a day here): the keytag opens at once.
            app.Run("back", "wait");
            app.Run("tap 3", "wait");
            Assert.IsType<BCMemberBarcodePage>(HomeJobs.Top(app));

            // Guests switched off: the Black Card tab says they are coming.
            app.Run("back", "wait");
            screen = app.Run($"tap {app.Number("Black Card]")}");
            Assert.IsType<BCDisabledFFPage>(HomeJobs.Top(app));
        }
    }

    [Collection("app")]
    public class BlackCardGuestTests
    {
        [Fact]
        public void ABlackCardMemberUnlocksAGuestInvitesAndRemovesOneAndTheGuestSeesTheirPass()
        {
            // Hana is on Carlos's guest list: signed in, her keytag is locked.
            using (var hana = new AppSession())
            {
                // The guest is checked first, before any unlock today, so their keytag is still
                // locked.
                HomeJobs.SignInPastIntro(hana, "hana.lopez@example.com", "Guest#2024");
                var locked = hana.Run("tap 3");
                Assert.IsType<BCGuestLockedView>(HomeJobs.Descendants(HomeJobs.Top(hana)).OfType<KeyTagBaseView>().Single());
                Assert.Contains("Ask a Black Card member to unlock your guest pass.", locked);
            }

            string barcode;
            using (var carlos = new AppSession())
            {
                carlos.SignIn("carlos.diaz@example.com", "BlackCard#2024");
                var screen = carlos.Run($"tap {carlos.Number("Black Card]")}");
                // The guest list's first row is element 2, the locked guest, shown as initials and
                // a short name.
                Assert.Contains("[tap 2: HL / Hana L.]", screen);
                Assert.Contains("TM / Theo M.]", screen);

                // Tapping a guest's row unlocks their pass and opens the success page.
                screen = carlos.Run("tap 2");
                Assert.IsType<BCMemberGuestUnlockedSuccessPage>(HomeJobs.Top(carlos));
                Assert.Contains("Guest pass unlocked for", screen);
                screen = carlos.Run($"tap {carlos.Number("View your guest's keytag")}");
                Assert.IsType<BCMemberGuestUnlockedPage>(HomeJobs.Top(carlos));
                // The pass number is the first trimmed line of exactly 11 digits; the guest's own
                // keytag must show the same one later.
                barcode = screen.Split('\n').Select(l => l.Trim()).First(l => l.Length == 11 && l.All(char.IsDigit));

                // The invitation link goes to the phone's share sheet.
                carlos.Run("back", "back");
                var shared = new StringWriter();
                var console = Console.Out;
                // Output is redirected only for this tap and restored in finally, so a failing tap
                // does not leave the console redirected.
                Console.SetOut(shared);
                try
                {
                    // NumberAfter gives the first element after the guest's row, the remove
                    // control used below; the next number, +1, is the invitation link.
                    carlos.Run($"tap {HomeJobs.NumberAfter(carlos, "TM / Theo M.]")  + 1}");
                }
                finally
                {
                    Console.SetOut(console);
                }
                Assert.Contains("[phone] share: ", shared.ToString());
                Assert.Contains("/invite/u-1003", shared.ToString());

                // Theo is removed after the confirmation.
                screen = carlos.Run($"tap {HomeJobs.NumberAfter(carlos, "TM / Theo M.]")}");
                Assert.Contains("-- overlay", screen);
                // Delete on the confirmation overlay; "wait" lets the list reload before it is
                // read.
                screen = carlos.Run($"tap {carlos.Number(": Delete]")}", "wait");
                Assert.DoesNotContain("Theo", screen);
                Assert.Contains("HL / Hana L.]", screen);
            }

            // Unlocked today: her keytag is the pass the server gave.
            using (var hana = new AppSession())
            {
                HomeJobs.SignInPastIntro(hana, "hana.lopez@example.com", "Guest#2024");
                // A new session for the guest: the unlocked pass must show the number the member
                // saw.
                var unlocked = hana.Run("tap 3", "wait");
                Assert.IsType<BCGuestUnlockedView>(HomeJobs.Descendants(HomeJobs.Top(hana)).OfType<KeyTagBaseView>().Single());
                Assert.Contains(barcode, unlocked);
                Assert.Equal(barcode, HomeJobs.ReadKeytagQrCode(hana));

                // Not a member herself: the pass offers to join, and Join now opens the clubs to join.
                hana.Run($"tap {hana.Number("Join now]")}", "wait");
                Assert.IsType<ChooseAClubPage>(HomeJobs.Top(hana));
            }
        }

        [Fact]
        public void AClassicMemberIsOfferedTheUpgradeToBringGuests()
        {
            using var app = new AppSession();
            app.SignIn("alex.rivera@example.com", "Classic#2024");

            var screen = app.Run($"tap {app.Number("Black Card]")}");
            Assert.Contains("Upgrade to Black Card]", screen);

            app.Run($"tap {app.Number("Upgrade to Black Card]")}");
            Assert.IsType<UpgradeMembershipPage>(HomeJobs.Top(app));

            // Signed in again: a Classic Plus member is offered the upgrade too; a Digital-only member, with no club membership, is asked to join.
            foreach (var (email, password, prompt, button, next) in new[] {
                ("bianca.chen@example.com", "ClassicPlus#2024", "Bringing a guest is a Black Card perk. Upgrade to invite guests.", "Upgrade to Black Card]", typeof(UpgradeMembershipPage)),
                ("evan.walsh@example.com", "Digital#2024", "Bringing a guest is a member perk. Join to invite guests.", "Join now]", typeof(LoginSelectionPage)) })
            {
                app.Run("back");
                // To switch accounts: back to the tab bar, the Home tab, then the menu (element 1)
                // to reach Log out.
                app.Run($"tap {app.Number("Home]")}", "tap 1", "wait");
                app.Run($"tap {app.Number("Log out]")}");
                // Confirming the log out returns to sign-in, where SignInPastIntro takes the next
                // account.
                app.Run($"tap {app.Number("Yes]")}", "wait");
                HomeJobs.SignInPastIntro(app, email, password);

                screen = app.Run($"tap {app.Number("Black Card]")}", "wait");
                Assert.Contains(prompt, screen);
                app.Run($"tap {app.Number(button)}", "wait");
                // The expected page type comes from the tuple, because each account leads to a
                // different page.
                Assert.IsType(next, HomeJobs.Top(app));
            }
        }
    }
}
