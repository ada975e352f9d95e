using System.IO;
using LORVINOR.Core;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Xunit;

namespace LORVINOR.Tests
{
    /// <summary>
    /// Upgrading a membership with bundle upgrades on (the member's own toggles): the upgrade page for the member's type,
    /// the subscription page, the agreement preview the server generates, the upgrade; and the page a member the
    /// server holds as not eligible reaches.
    /// </summary>
    [Collection("app")]
    public class UpgradeBundleTests
    {
        static void SignInToDashboard(AppSession app, string email)
        {
            app.SignIn(email, "Bundle#2024");
            app.WaitFor("== DashboardPage", "== IntroEditProfilePage");
            if (app.Screen.StartsWith("== IntroEditProfilePage"))
                app.Run($"tap {app.Number("Maybe later]")}");
            app.WaitFor("== DashboardPage");
        }

        [Fact]
        public void AClassicMemberUpgradesThroughTheBundlePageTheSubscriptionAndItsAgreementPreview()
        {
            using var app = new AppSession();
            SignInToDashboard(app, "sofia.reyes@example.com");
            app.Run("tap 1", "wait");
            app.Run($"tap {app.Number("My account]")}");

            // ClassicToMembershipPlusUpgrade on: the Classic bundle page, then the Classic Plus offer the server names.
            var bundle = app.Run($"tap {app.Number(": Upgrade]")}", "wait");
            Assert.StartsWith("== Subscription", bundle);
            Assert.Contains("Learn more about Black Card]", bundle);
            var subscription = app.Run($"tap {app.Number("Learn more about Classic Plus]")}", "wait");
            Assert.StartsWith("== ClassicPlusSubscriptionPage", subscription);
            Assert.Contains("$19.99/month", subscription);

            // On Android the preview goes to the share sheet as a PDF file.
            var preview = Path.Combine(app.DataDir, "cache", "Agreement_ClassicUpgrade.pdf");
            app.Run($"tap {app.Number("Open agreement preview]")}");
            for (var i = 0; i < 10 && !System.IO.File.Exists(preview); i++)
                app.Run("wait");
            var pdf = System.IO.File.ReadAllText(preview);
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("(New membership: Classic_Plus - Classic Plus upgrade) Tj", pdf);

            app.Run("wait");
            Assert.StartsWith("== LeftSideMenu", app.Run($"tap {app.Number("Upgrade to Classic Plus]")}", "wait"));
            var membership = app.Run($"tap {app.Number("My membership]")}", "wait");
            Assert.StartsWith("== MyMembershipPage", membership);
            Assert.Contains("\nClassic Plus\n", membership);
            Assert.Equal(DigitalExperience.Classic_Plus, Dependencies.UserManager.Membership?.DigitalExperience);
        }

        [Fact]
        public void AMemberTheServerHoldsNotEligibleReachesTheNotEligiblePage()
        {
            using var app = new AppSession();
            SignInToDashboard(app, "theo.grant@example.com");

            // BlackCardToMembershipPlusUpgrade on: the digital membership link opens the Black Card bundle page.
            Assert.StartsWith("== Subscription", app.Run("link https://www.orbitgym.example/mobile/digitalmembership", "wait"));
            var page = app.Run($"tap {app.Number("Learn more about Black Card]")}", "wait");
            Assert.StartsWith("== Upgrade not available", page);
            Assert.Contains("This upgrade isn't available for your membership.", page);
        }
    }
}
