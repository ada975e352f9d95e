using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace LORVINOR.Tests
{
    /// <summary>
    /// Issue 14's jobs through the app as a member drives it: billing information (view, edit, the security gate),
    /// billing history and its report, agreements and their documents, check-in history by month and its report.
    /// </summary>
    [Collection("app")]
    public class BillingTests
    {
        /// <summary>From home, opens the left menu, the group and the item.</summary>
        internal static string OpenFromMenu(AppSession app, string group, string item)
        {
            app.Run("tap 1", "wait");
            Assert.StartsWith("== LeftSideMenu", app.Screen);
            app.Run($"tap {app.Number(group + "]")}");
            return app.Run($"tap {app.Number(item + "]")}", "wait");
        }

        /// <summary>The text of the PDF the share sheet got (the app writes it to its cache folder first).</summary>
        internal static string SharedPdf(AppSession app, string name)
        {
            var file = Directory.GetFiles(Path.Combine(app.DataDir, "cache"), name + "*.pdf").Single();
            var pdf = Encoding.Latin1.GetString(File.ReadAllBytes(file));
            Assert.StartsWith("%PDF-", pdf);
            return pdf;
        }

        /// <summary>Taps the field (its picker opens) and picks the choice.</summary>
        internal static void Pick(AppSession app, string field, string choice)
        {
            app.Run($"tap {app.Number(field)}");
            app.Run($"pick {app.Number("[picker")} {choice}");
        }

        internal static AppSession SignedIn(string email, string password)
        {
            var app = new AppSession();
            app.SignIn(email, password);
            if (app.Screen.StartsWith("== IntroEditProfilePage"))
                app.Run($"tap {app.Number("Maybe later]")}", "wait");
            Assert.StartsWith("== DashboardPage", app.Screen);
            return app;
        }

        [Fact]
        public void AMemberChangesTheCardAndTheServerShowsItBackMasked()
        {
            using var app = SignedIn("carlos.diaz@example.com", "BlackCard#2024");

            OpenFromMenu(app, "My account", "Billing info");
            Assert.StartsWith("== Billing info", app.Screen);
            Assert.Contains("VISA", app.Screen);
            Assert.Contains("···· ···· ···· 1111", app.Screen);
            Assert.Contains("$ 24.99", app.Screen);

            app.Run($"tap {app.Number("Edit]")}", "wait");
            app.Run($"type {app.Number("First name]") + 1} Carlos", $"type {app.Number("Last name]") + 1} Diaz",
                $"type {app.Number("Number]") + 1} 5555555555554444");
            Pick(app, "month]", "09");
            Pick(app, "year]", "2030");
            app.Run($"type {app.Number("Card postal code]") + 1} 62702", $"tap {app.Number("Save]")}", "wait");

            // Encrypted to the server's key (signed by the billing key in settings), stored masked, shown back.
            Assert.StartsWith("== Billing info", app.Screen);
            Assert.Contains("MASTERCARD", app.Screen);
            Assert.Contains("···· ···· ···· 4444", app.Screen);
            Assert.Contains("09/30", app.Screen);
            Assert.Contains("62702", app.Screen);
        }

        [Fact]
        public void TheEditFormRefusesEmptyExpiredAndMistypedFieldsForCardAndBank()
        {
            using var app = SignedIn("dana.kim@example.com", "Trial#2024");
            OpenFromMenu(app, "My account", "Billing info");
            Assert.Contains("First Prairie Bank", app.Screen);
            app.Run($"tap {app.Number("Edit]")}", "wait");

            app.Run($"tap {app.Number("Save]")}");
            Assert.Equal(6, app.Screen.Split('\n').Count(l => l == "This field is required."));

            // A card that ran out earlier this year, a number no card type has, a postal code of neither form.
            app.Run($"type {app.Number("First name]") + 1} Dana", $"type {app.Number("Last name]") + 1} Kim",
                $"type {app.Number("Number]") + 1} 1234567890", $"type {app.Number("Card postal code]") + 1} 627");
            var year = System.DateTime.Today.Year.ToString();
            Pick(app, "month]", "01");
            Pick(app, "year]", year);
            app.Run($"tap {app.Number("Save]")}");
            if (System.DateTime.Today.Month > 1)
                Assert.Contains("Enter a valid date.", app.Screen);
            Assert.Contains("Enter a valid card number.", app.Screen);
            Assert.Contains("Enter a valid postal code.", app.Screen);

            app.Run($"tap {app.Number("Bank]")}");
            Pick(app, "Account type]", "Checking");
            app.Run($"type {app.Number("First name]") + 1} Dana", $"type {app.Number("Last name]") + 1} Kim");
            app.Run($"type {app.Number("Routing number]") + 1} 07100001", $"type {app.Number("Account number]") + 1} 12345",
                $"type {app.Number("Verify account number]") + 1} 12346", $"tap {app.Number("Save]")}");
            Assert.Contains("Enter a valid routing number.", app.Screen);
            Assert.Contains("Enter a valid account number.", app.Screen);
            Assert.Contains("Account numbers must match.", app.Screen);
            Assert.StartsWith("== Edit billing info", app.Screen);

            // Fixed, the bank account is stored and shown masked.
            app.Run($"type {app.Number("Routing number]") + 1} 071000013", $"type {app.Number("Account number]") + 1} 987654321",
                $"type {app.Number("Verify account number]") + 1} 987654321", $"tap {app.Number("Save]")}", "wait");
            Assert.StartsWith("== Billing info", app.Screen);
            Assert.Contains("····· 0013", app.Screen);
            Assert.Contains("····· 4321", app.Screen);
        }

        [Fact]
        public void AnUnvalidatedMembershipPassesTheSecurityCheckOnlyWithItsZipAndBirthYear()
        {
            using var app = SignedIn("jules.moreau@example.com", "Classic#2024");

            OpenFromMenu(app, "My account", "Billing info");
            Assert.StartsWith("== Security check", app.Screen);
            app.Run($"type {app.Number("ZIP code]") + 1} 62701");
            Pick(app, "Birth year]", "1988");
            app.Run($"tap {app.Number("Apply]")}", "wait");
            Assert.Contains("-- overlay", app.Screen);
            Assert.Contains("Access failed", app.Screen);

            app.Run($"tap {app.Number("Try again]")}");
            app.Run($"type {app.Number("ZIP code]") + 1} 62703", $"tap {app.Number("Apply]")}", "wait");
            Assert.StartsWith("== Billing info", app.Screen);
            Assert.Contains("First Prairie Bank", app.Screen);
        }

        [Fact]
        public void BillingHistoryListsPaymentsNewestFirstForTheChosenDatesAndSharesTheReport()
        {
            using var app = SignedIn("alex.rivera@example.com", "Classic#2024");

            OpenFromMenu(app, "My account", "Billing history");
            Assert.StartsWith("== Billing history", app.Screen);
            Assert.Contains("Monthly dues / 12/01/2026 / $ 10.00", app.Screen);
            Assert.DoesNotContain("11/01/2026", app.Screen);

            // A start half a year back pulls the end in to 179 days after it, and says so.
            app.Run("tap 1");
            app.Run($"pick {app.Number("[date")} 2026-06-01", "wait");
            Assert.Contains("[tap 1: Jun 01, 2026]", app.Screen);
            Assert.Contains("[tap 2: Nov 27, 2026]", app.Screen);
            Assert.Contains("Contact your club for older records.", app.Screen);
            var dates = app.Screen.Split('\n').Where(l => l.StartsWith("[item")).Select(l => l.Split(" / ")[1]).ToList();
            Assert.Equal(new[] { "11/01/2026", "10/15/2026", "10/01/2026", "09/01/2026", "08/01/2026", "07/01/2026", "06/01/2026" }, dates);

            app.Run($"tap {app.Number("Share report]")}", "wait");
            var report = SharedPdf(app, "Payment History from 01-June-2026 to 27-November-2026");
            Assert.Contains("(Member: Alex Rivera)", report);
            Assert.Contains("10/15/2026   Annual fee", report);
            Assert.Contains("Total: $109.00 in 7 payment\\(s\\)", report);
        }

        [Fact]
        public void AgreementInfoShowsTheAgreementAndItsDocumentsAsPdfs()
        {
            using var app = SignedIn("alex.rivera@example.com", "Classic#2024");

            OpenFromMenu(app, "My account", "Agreement info");
            Assert.StartsWith("== Agreement info", app.Screen);
            Assert.Contains("Agreement number\nA5001", app.Screen.Replace("\r", ""));
            Assert.Contains("Membership type\nClassic", app.Screen.Replace("\r", ""));
            Assert.Contains("120 Main St", app.Screen);

            app.Run($"tap {app.Number("Membership agreement]")}", "wait");
            var document = SharedPdf(app, "Membership agreement");
            Assert.Contains("(Agreement number: A5001)", document);
            Assert.Contains("(Home club: Springfield Downtown", document);
        }

        [Fact]
        public void CheckInHistoryGoesByMonthShowsAnEmptyMonthAndSharesTheMonthsReport()
        {
            using var app = SignedIn("alex.rivera@example.com", "Classic#2024");

            OpenFromMenu(app, "My club", "Check-in history");
            Assert.StartsWith("== Check-In History", app.Screen);
            Assert.Contains("December 2026", app.Screen);
            Assert.Contains("[item 2: Dec 12 / 07:25 am / Springfield Downtown]", app.Screen);
            Assert.Equal(4, app.Screen.Split('\n').Count(l => l.StartsWith("[item")));

            app.Run("tap 1", "wait");
            Assert.Contains("November 2026", app.Screen);
            Assert.Equal(4, app.Screen.Split('\n').Count(l => l.StartsWith("[item") && l.Contains("Nov ")));

            // Five months back: no check-ins that month (and no further month to go to).
            app.Run("tap 1", "wait", "tap 1", "wait", "tap 1", "wait", "tap 1", "wait");
            Assert.Contains("July 2026", app.Screen);
            Assert.Contains("No check-ins yet.", app.Screen);
            Assert.DoesNotContain("Share report", app.Screen);

            app.Run("tap 1", "wait");
            Assert.Contains("August 2026", app.Screen);
            app.Run($"tap {app.Number("Share report]")}", "wait");
            var report = SharedPdf(app, "Check-In History August-2026");
            Assert.Contains("(Period: 08/01/2026 - 08/31/2026)", report);
            Assert.Contains("Total: 2 check-in\\(s\\)", report);
        }
    }
}
