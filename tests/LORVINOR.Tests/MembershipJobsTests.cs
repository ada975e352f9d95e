/*
 * Drives four membership jobs through AppSession's text commands (tap, type, pick, go, wait) and
 * checks both the rendered screen and Dependencies.UserManager. Private helpers bring each job to
 * its starting screen: ToLinkForm and FillLinkForm for linking, ToCheckout for joining online, and
 * ToDigitalMembership for buying. ToDashboard and OpenMyAccount are shared by several jobs. Each
 * test opens its own session. The tests read static Dependencies state, and the xUnit collection
 * attribute stops tests in the same collection from running in parallel.
 */
using System.Linq;
using LORVINOR.Core;
using LORVINOR.Host;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Xunit;

namespace LORVINOR.Tests
{
    /// <summary>
    /// The membership jobs: link an existing membership, join a gym online, buy a digital membership,
    /// upgrade a membership; each through the app as host/ joins it, against the in-process server.
    /// </summary>
    [Collection("app")]
    public class MembershipJobsTests
    {
        /// <summary>From the first screen after sign-in (or the profile intro) to the dashboard.</summary>
        static void ToDashboard(AppSession app)
        {
            // Sign-in can land on either page, and WaitFor accepts both. The profile intro is
            // dismissed before the second wait.
            app.WaitFor("== DashboardPage", "== IntroEditProfilePage");
            // When the dashboard came first, the second WaitFor only confirms it. After Maybe
            // later, it waits out the navigation.
            if (app.Screen.StartsWith("== IntroEditProfilePage"))
                app.Run($"tap {app.Number("Maybe later]")}");
            app.WaitFor("== DashboardPage");
        }

        /// <summary>The menu (the dashboard's first button), its My account group open.</summary>
        static string OpenMyAccount(AppSession app)
        {
            // The screen is returned once the group is open, so callers can assert on the items in
            // it.
            app.Run("tap 1", "wait");
            return app.Run($"tap {app.Number("My account]")}");
        }

        /// <summary>
        /// The StartsWith assertion requires an account that sign-in sends to LoginSelectionPage.
        /// The manual-keytag path avoids the camera page.
        /// </summary>
        static void ToLinkForm(AppSession app, string email, string password)
        {
            Assert.StartsWith("== LoginSelectionPage", app.SignIn(email, password));
            app.Run($"tap {app.Number("I'm already a member]")}");
            app.Run($"tap {app.Number("Enter keytag manually]")}");
        }

        static void FillLinkForm(AppSession app, string barcode, string zip, string birthYear)
        {
            // The barcode and zip fields are found by their entry markers on the rendered screen,
            // not by label.
            app.Run($"type {app.Number("[entry 2")} {barcode}", $"type {app.Number("[entry 4")} {zip}");
            // The birth-year picker opens as element 1, so pick 1 chooses the year in it.
            app.Run($"tap {app.Number("Birth year]")}", $"pick 1 {birthYear}");
        }

        // ---- 1. Link an existing membership ----

        [Fact]
        public void AKeytagWithItsZipAndBirthYearLinksTheMembership()
        {
            using var app = new AppSession();
            ToLinkForm(app, "lena.park@example.com", "Linker#2024");

            // Keytag, zip and birth year all match one membership, which is read back below as
            // m-5009.
            FillLinkForm(app, "10000090009", "62704", "1985");
            Assert.StartsWith("== LinkMembershipSuccessPage", app.Run($"tap {app.Number("Apply]")}", "wait"));
            app.Run($"tap {app.Number("Show Me the App!]")}", "wait");
            ToDashboard(app);

            // The dashboard names the linked membership's club.
            Assert.Contains("Springfield West]", app.Screen);
            // The membership id read from UserManager shows the link reached app state and not
            // just the screen.
            Assert.Equal("m-5009", Dependencies.UserManager.Membership?.GaldalinMembershipId);
        }

        [Fact]
        public void LinkingShowsTheAppsMessagesForEmptyFieldsAMismatchAndAnUnknownKeytag()
        {
            using var app = new AppSession();
            ToLinkForm(app, "fiona.brooks@example.com", "Guest#2024");

            // Apply with every field empty stays on the form. Counting whole lines equal to the
            // message gives exactly three required-field errors.
            var empty = app.Run($"tap {app.Number("Apply]")}", "wait");
            Assert.StartsWith("== Link my account", empty);
            Assert.Equal(3, empty.Split('\n').Count(l => l == "This field is required."));

            // The same keytag as the successful link, with zip 62705 instead of 62704, gives the
            // mismatch popup.
            FillLinkForm(app, "10000090009", "62705", "1985");
            var mismatch = app.Run($"tap {app.Number("Apply]")}", "wait");
            Assert.Contains("-- overlay: ExtendedConfirmationPopup --\nAccess failed\nWe couldn't link your membership.", mismatch);
            // Try again returns to the Link Membership page, not the form, so the manual-keytag
            // button has to be tapped again.
            Assert.StartsWith("== Link Membership", app.Run($"tap {app.Number("Try again]")}"));

            app.Run($"tap {app.Number("Enter keytag manually]")}");
            // A keytag that matches no membership gets the same Access failed popup, and after
            // both failures no membership is held.
            FillLinkForm(app, "10999999999", "62704", "1985");
            Assert.Contains("Access failed", app.Run($"tap {app.Number("Apply]")}", "wait"));
            Assert.Null(Dependencies.UserManager.Membership);
        }

        [Fact]
        public void TheScannerTakesOnlyAKeytagsCodeAndFillsTheForm()
        {
            using var app = new AppSession();
            Assert.StartsWith("== LoginSelectionPage", app.SignIn("fiona.brooks@example.com", "Guest#2024"));
            app.Run($"tap {app.Number("I'm already a member]")}");

            // Scan Using Camera opens the scanner page, and type on the camera element feeds it a
            // scanned code.
            Assert.StartsWith("== ZXingScannerPage", app.Run($"tap {app.Number("Scan Using Camera]")}"));
            // A code of another kind (8 digits) is not a keytag: the scanner keeps looking.
            Assert.StartsWith("== ZXingScannerPage", app.Run($"type {app.Number("[camera")} 10010001"));
            // An 11-digit keytag code is accepted, and the form opens with it already in entry 2.
            var form = app.Run($"type {app.Number("[camera")} 10000090009", "wait");
            Assert.StartsWith("== Link my account", form);
            Assert.Contains("[entry 2:  = 10000090009]", form);
        }

        // ---- 2. Join a gym online ----

        static string ToCheckout(AppSession app, string email, string password)
        {
            // Only an account that sign-in sends to LoginSelectionPage can reach the join button.
            Assert.StartsWith("== LoginSelectionPage", app.SignIn(email, password));
            app.Run($"tap {app.Number("Join now for in-club membership]")}");
            // The near-me button is tapped only when the club list shows it. Otherwise the list is
            // used as it stands.
            if (app.Screen.Contains("Find clubs near me]"))
                app.Run($"tap {app.Number("Find clubs near me]")}", "wait");
            // The first listed club's details are opened.
            app.Run($"tap {app.Number(": View details]")}", "wait");
            // The Classic offer's line is found, then the first See details at or after it, so the
            // button opened belongs to that offer.
            var offers = app.Screen.Split('\n').ToList();
            var classic = offers.FindIndex(l => l.Contains(": Classic / "));
            app.Run($"tap {app.Number(offers.Skip(classic).First(l => l.Contains(": See details]")))}", "wait");
            Assert.StartsWith("== Offer", app.Screen);
            // The returned screen is the checkout after Select, which the callers assert on.
            return app.Run($"tap {app.Number("Select]")}", "wait");
        }

        [Fact]
        public void CheckingOutAnOfferOnlineMakesTheUserAMemberOfThatClub()
        {
            using var app = new AppSession();
            var checkout = ToCheckout(app, "omar.haddad@example.com", "Joiner#2024");
            // The checkout is for offer o-201, and its summary line gives the monthly and upfront
            // prices.
            Assert.Contains("/join/o-201]", checkout);
            Assert.Contains("Classic membership: $10.00 a month, $1.00 today", checkout);

            // Zip and date of birth are the only fields filled before Join.
            app.Run($"type {app.Number("ZIP code")} 62705", $"type {app.Number("Date of birth")} 1991-07-04");
            Assert.StartsWith("== CongratsPage", app.Run($"tap {app.Number("Join]")}", "wait"));
            app.Run($"tap {app.Number("Take Me to the Dashboard]")}", "wait");
            ToDashboard(app);

            // The dashboard names the club whose offer was bought.
            Assert.Contains("Springfield Downtown]", app.Screen);
            // UserManager now holds a Classic membership, read without a refresh.
            Assert.Equal(DigitalExperience.Classic, Dependencies.UserManager.Membership?.DigitalExperience);
        }

        [Fact]
        public void LeavingTheCheckoutByItsBackLinkJoinsNothing()
        {
            using var app = new AppSession();
            ToCheckout(app, "fiona.brooks@example.com", "Guest#2024");

            // go sends the web element to the app's back-scheme link, and the app returns to the
            // Offer page.
            Assert.StartsWith("== Offer", app.Run($"go {app.Number("[web")} com.example.memberapp://back", "wait"));
            // The refresh reloads user details, so the null check below reflects those details and
            // not state left from before.
            Dependencies.UserManager.RefreshUserDetails().GetAwaiter().GetResult();
            Assert.Null(Dependencies.UserManager.Membership);
        }

        // ---- 3. Buy a digital membership ----

        static string ToDigitalMembership(AppSession app, string email, string password)
        {
            Assert.StartsWith("== LoginSelectionPage", app.SignIn(email, password));
            // Skip for now goes to the dashboard without linking or joining, so this account holds
            // no membership when it opens the offer.
            app.Run($"tap {app.Number("Skip for now]")}");
            ToDashboard(app);
            OpenMyAccount(app);
            return app.Run($"tap {app.Number("Subscribe for digital membership]")}", "wait");
        }

        [Fact]
        public void UnpaidTheStoreRefusesThePurchaseAndTheAppSaysSo()
        {
            using var app = new AppSession();
            var offer = ToDigitalMembership(app, "fiona.brooks@example.com", "Guest#2024");
            // The offer is the first tappable element, and its text gives the monthly price.
            Assert.Contains("[tap 1: Subscription for $9.99 a month (plus taxes)]", offer);

            // The purchase service is not set paid here, and the app shows the store's refusal in
            // a popup.
            var refused = app.Run($"tap {app.Number("Subscription for $9.99")}", "wait");
            Assert.Contains("-- overlay: ExtendedConfirmationPopup --\nNot available\nThe store couldn't complete your purchase.", refused);
            // OK returns to the Subscription page, and no membership was created.
            Assert.StartsWith("== Subscription", app.Run($"tap {app.Number("OK]")}"));
            Assert.Null(Dependencies.UserManager.Membership);
        }

        [Fact]
        public void APaidPurchaseBecomesADigitalMembershipOnceTheMembersDetailsAreIn()
        {
            using var app = new AppSession();
            ToDigitalMembership(app, "nora.quinn@example.com", "Digital#2025");
            ((HostInAppPurchaseService)Dependencies.InAppPurchaseService).SetPaid(new BffAppleSubscription { LatestReceipt = "receipt-nora" });

            // Nora's account holds no address yet: the app asks for her details.
            var details = app.Run($"tap {app.Number("Subscription for $9.99")}", "wait");
            // The account holds no address yet, so the paid purchase opens Personal Info instead
            // of finishing.
            Assert.StartsWith("== Personal Info", details);
            // UserManager flags the missing details while the form is shown.
            Assert.True(Dependencies.UserManager.UserInfoRequired);
            // Phone, birth date, country, city, state, street and zip are all filled, by entry
            // marker or picker, before Submit.
            app.Run($"type {app.Number("[entry 8")} +1 217 555 0183");
            app.Run($"tap {app.Number("Date of birth]")}", "pick 1 1992-03-14");
            app.Run($"tap {app.Number("Country]")}", "pick 1 USA");
            app.Run($"type {app.Number("[entry 13")} Springfield");
            app.Run($"tap {app.Number("State/Province]")}", "pick 1 IL");
            app.Run($"type {app.Number("[entry 16")} 12 Elm St", $"type {app.Number("[entry 20")} 62703");
            app.Run($"tap {app.Number("Submit]")}", "wait");
            // Leaving Personal Info shows the submitted details were accepted.
            Assert.DoesNotContain("== Personal Info", app.Screen);

            // After a refresh, the flag is cleared and the purchase has become a Digital_Only
            // membership.
            Dependencies.UserManager.RefreshUserDetails().GetAwaiter().GetResult();
            Assert.False(Dependencies.UserManager.UserInfoRequired);
            Assert.Equal(DigitalExperience.Digital_Only, Dependencies.UserManager.Membership?.DigitalExperience);
            // Back on the menu the purchase started from: the subscription's page is under My account.
            if (!app.Screen.Contains("Subscription info]"))
                app.Run($"tap {app.Number("My account]")}");
            // Subscription info opens from the My account group.
            Assert.StartsWith("== Subscription info", app.Run($"tap {app.Number("Subscription info]")}", "wait"));
        }

        // ---- 4. Upgrade a membership ----

        [Fact]
        public void AnEligibleMemberUpgradesFromTheMenuToTheOfferTheServerNames()
        {
            using var app = new AppSession();
            app.SignIn("raj.mehta@example.com", "Upgrade#2024");
            ToDashboard(app);

            // The Upgrade item in My account marks a member the server holds eligible.
            Assert.Contains("Upgrade]", OpenMyAccount(app));
            // The colon picks out the menu item's own marker.
            var offer = app.Run($"tap {app.Number(": Upgrade]")}", "wait");
            Assert.StartsWith("== UpgradeMembershipPage", offer);
            // The page shows the offer the server names: Black Card, with its monthly price.
            Assert.Contains("Black Card\n$\n24.99\n/mo", offer);

            // Upgrade Now goes straight back to the dashboard. The refresh then confirms the
            // membership became Black_Card.
            Assert.StartsWith("== DashboardPage", app.Run($"tap {app.Number("Upgrade Now]")}", "wait"));
            Dependencies.UserManager.RefreshUserDetails().GetAwaiter().GetResult();
            Assert.Equal(DigitalExperience.Black_Card, Dependencies.UserManager.Membership?.DigitalExperience);
        }

        [Fact]
        public void AMemberTheServerHoldsNotEligibleIsOfferedNoUpgrade()
        {
            using var app = new AppSession();
            app.SignIn("dana.kim@example.com", "Trial#2024");
            ToDashboard(app);

            // My account opens for this member, but it lists no Upgrade item.
            var account = OpenMyAccount(app);
            Assert.Contains("My account]", account);
            Assert.DoesNotContain(": Upgrade]", account);
        }
    }
}
