/*
 * Drives the billing, agreement and check-in history pages through AppSession's text commands and
 * asserts on the rendered screen text. Expected values come from a fresh Store loaded from
 * seed.json, or from the running server's shared Store when a test has to add data. Shared PDFs
 * are read back from the session's cache folder. The helpers at the top are used by every test:
 * SignedIn reaches the dashboard, OpenFromMenu goes from there to a page, and Pick and SharedPdf
 * handle pickers and reports. The "app" collection runs these tests one at a time, because
 * sessions share a static server and process-wide environment variables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using LORVINOR.Server;
using Xunit;

namespace LORVINOR.Tests
{
    /// <summary>
    /// The billing, agreement and check-in history jobs through the app as a member drives it: billing information (view, edit, the security gate),
    /// billing history and its report, agreements and their documents, check-in history by month and its report.
    /// </summary>
    [Collection("app")]
    public class BillingTests
    {
        /// <summary>From home, opens the left menu, the group and the item.</summary>
        internal static string OpenFromMenu(AppSession app, string group, string item)
        {
            // Tap 1 on the dashboard opens the left menu; the assert stops the test here if some
            // other page came up.
            app.Run("tap 1", "wait");
            Assert.StartsWith("== LeftSideMenu", app.Screen);
            // Appending "]" matches the line where the label closes a tappable element, so a group
            // name that also appears inside other text is not picked.
            app.Run($"tap {app.Number(group + "]")}");
            return app.Run($"tap {app.Number(item + "]")}", "wait");
        }

        /// <summary>The text of the PDF the share sheet got (the app writes it to its cache folder first).</summary>
        internal static string SharedPdf(AppSession app, string name)
        {
            // Single fails on zero or several matches; each session gets its own new temporary
            // data folder, so only this test's share can be there.
            var file = Directory.GetFiles(Path.Combine(app.DataDir, "cache"), name + "*.pdf").Single();
            // Latin1 maps every byte to one char, so the raw PDF bytes become searchable text;
            // literal strings sit in parentheses, which is why the asserts look for "(".
            var pdf = Encoding.Latin1.GetString(File.ReadAllBytes(file));
            Assert.StartsWith("%PDF-", pdf);
            return pdf;
        }

        /// <summary>Taps the field (its picker opens) and picks the choice.</summary>
        internal static void Pick(AppSession app, string field, string choice)
        {
            app.Run($"tap {app.Number(field)}");
            // The tap opens the picker as its own "[picker" element, and that element's number is
            // looked up only after it appears.
            app.Run($"pick {app.Number("[picker")} {choice}");
        }

        /// <summary>The seed's data with its dates moved to today, as the server loads it.</summary>
        internal static Store Seed() => Store.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));

        /// <summary>
        /// Signs in and reaches the dashboard; an intro profile prompt is dismissed with "Maybe
        /// later", and any other end page fails the assert.
        /// </summary>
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
            // Each entry is numbered right after its label, so the label's number plus one
            // addresses the field to type into.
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
            // Saving the empty card form shows one "This field is required." line per required
            // field; exact line matches are counted, and there are six.
            Assert.Equal(6, app.Screen.Split('\n').Count(l => l == "This field is required."));

            // A card that ran out earlier this year, a number no card type has, a postal code of neither form.
            app.Run($"type {app.Number("First name]") + 1} Dana", $"type {app.Number("Last name]") + 1} Kim",
                $"type {app.Number("Number]") + 1} 1234567890", $"type {app.Number("Card postal code]") + 1} 627");
            // Month 01 of the current year is in the past only from February on, so the date error
            // is asserted only when today's month is after January.
            var year = System.DateTime.Today.Year.ToString();
            Pick(app, "month]", "01");
            Pick(app, "year]", year);
            app.Run($"tap {app.Number("Save]")}");
            if (System.DateTime.Today.Month > 1)
                Assert.Contains("Enter a valid date.", app.Screen);
            Assert.Contains("Enter a valid card number.", app.Screen);
            Assert.Contains("Enter a valid postal code.", app.Screen);

            // Switches the form to bank details, which brings its own fields and validation.
            app.Run($"tap {app.Number("Bank]")}");
            Pick(app, "Account type]", "Checking");
            app.Run($"type {app.Number("First name]") + 1} Dana", $"type {app.Number("Last name]") + 1} Kim");
            // The routing number has eight digits (the fixed one has nine), and the two account
            // numbers differ in their last digit.
            app.Run($"type {app.Number("Routing number]") + 1} 07100001", $"type {app.Number("Account number]") + 1} 12345",
                $"type {app.Number("Verify account number]") + 1} 12346", $"tap {app.Number("Save]")}");
            Assert.Contains("Enter a valid routing number.", app.Screen);
            Assert.Contains("Enter a valid account number.", app.Screen);
            Assert.Contains("Account numbers must match.", app.Screen);
            // With errors shown, the page stays on the edit form and nothing is saved.
            Assert.StartsWith("== Edit billing info", app.Screen);

            // Fixed, the bank account is stored and shown masked.
            app.Run($"type {app.Number("Routing number]") + 1} 071000013", $"type {app.Number("Account number]") + 1} 987654321",
                $"type {app.Number("Verify account number]") + 1} 987654321", $"tap {app.Number("Save]")}", "wait");
            Assert.StartsWith("== Billing info", app.Screen);
            // Routing and account numbers are each shown masked down to their last four digits.
            Assert.Contains("····· 0013", app.Screen);
            Assert.Contains("····· 4321", app.Screen);
        }

        [Fact]
        public void AnUnvalidatedMembershipPassesTheSecurityCheckOnlyWithItsZipAndBirthYear()
        {
            using var app = SignedIn("jules.moreau@example.com", "Classic#2024");

            OpenFromMenu(app, "My account", "Billing info");
            // This membership opens the security check instead of the billing page.
            Assert.StartsWith("== Security check", app.Screen);
            app.Run($"type {app.Number("ZIP code]") + 1} 62701");
            Pick(app, "Birth year]", "1988");
            app.Run($"tap {app.Number("Apply]")}", "wait");
            Assert.Contains("-- overlay", app.Screen);
            Assert.Contains("Access failed", app.Screen);

            // Try again closes the failure overlay; the birth year picked before is kept, and only
            // the ZIP is typed again.
            app.Run($"tap {app.Number("Try again]")}");
            app.Run($"type {app.Number("ZIP code]") + 1} 62703", $"tap {app.Number("Apply]")}", "wait");
            Assert.StartsWith("== Billing info", app.Screen);
            Assert.Contains("First Prairie Bank", app.Screen);
        }

        [Fact]
        public void BillingHistoryListsPaymentsNewestFirstForTheChosenDatesAndSharesTheReport()
        {
            using var app = SignedIn("alex.rivera@example.com", "Classic#2024");
            // Seed() moves dates to today as the server does, so these payments match what the app
            // gets; they are ordered newest first, as the page lists them.
            var payments = Seed().FindByEmail("alex.rivera@example.com").Payments.OrderByDescending(p => p.Date).ToList();
            // Each list row is "[item n: description / date / amount]"; the second field gives the
            // date.
            string[] Listed() => app.Screen.Split('\n').Where(l => l.StartsWith("[item")).Select(l => l.Split(" / ")[1]).ToArray();
            var today = DateTime.Today;
            // Gives the first of this month: on the 17th, AddDays(1 - 17) goes back 16 days to the
            // 1st.
            var month = today.AddDays(1 - today.Day);

            // The 30 days up to today: this month's dues and what else falls in them.
            OpenFromMenu(app, "My account", "Billing history");
            Assert.StartsWith("== Billing history", app.Screen);
            Assert.Contains($"Monthly dues / {month:MM/dd/yyyy} / $ 10.00", app.Screen);
            // The default range is the 30 days up to and including today.
            Assert.Equal(payments.Where(p => p.Date >= today.AddDays(-30) && p.Date <= today).Select(p => $"{p.Date:MM/dd/yyyy}"), Listed());

            // A start half a year back pulls the end in to 179 days after it, and says so.
            var (start, end) = (month.AddMonths(-6), month.AddMonths(-6).AddDays(179));
            // Tap 1 is the start date control; picking a date there reloads the list.
            app.Run("tap 1");
            app.Run($"pick {app.Number("[date")} {start:yyyy-MM-dd}", "wait");
            Assert.Contains($"[tap 1: {start:MMM dd, yyyy}]", app.Screen);
            Assert.Contains($"[tap 2: {end:MMM dd, yyyy}]", app.Screen);
            Assert.Contains("Contact your club for older records.", app.Screen);
            var shown = payments.Where(p => p.Date >= start && p.Date <= end).ToList();
            Assert.Equal(shown.Select(p => $"{p.Date:MM/dd/yyyy}"), Listed());

            app.Run($"tap {app.Number("Share report]")}", "wait");
            // The report's file name carries both range ends in dd-MMMM-yyyy form.
            var report = SharedPdf(app, $"Payment History from {start:dd-MMMM-yyyy} to {end:dd-MMMM-yyyy}");
            Assert.Contains("(Member: Alex Rivera)", report);
            foreach (var p in shown)
                Assert.Contains($"({p.Date:MM/dd/yyyy}   {p.Description}", report);
            // In PDF literal strings parentheses are escaped with a backslash, hence "\\(s\\)" in
            // the expected total.
            Assert.Contains($"Total: ${shown.Sum(p => p.Amount):0.00} in {shown.Count} payment\\(s\\)", report);
        }

        [Fact]
        public void AgreementInfoShowsTheAgreementAndItsDocumentsAsPdfs()
        {
            using var app = SignedIn("alex.rivera@example.com", "Classic#2024");

            OpenFromMenu(app, "My account", "Agreement info");
            Assert.StartsWith("== Agreement info", app.Screen);
            // Removing carriage returns lets a label and the value on the next line be matched
            // whatever line endings the screen uses.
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
            var seed = Seed();
            var checkins = seed.FindByEmail("alex.rivera@example.com").Checkins;
            var month = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            // A month's check-ins run from its first day up to, not including, the next month's
            // first, newest first.
            List<CheckinRecord> In(DateTime m) => checkins.Where(c => c.DateTime >= m && c.DateTime < m.AddMonths(1)).OrderByDescending(c => c.DateTime).ToList();
            void Shows(DateTime m)
            {
                Assert.Contains($"{m:MMMM yyyy}", app.Screen);
                // Rows of month m show its short month name after the colon, so the count checks
                // that only that month's check-ins are listed.
                Assert.Equal(In(m).Count, app.Screen.Split('\n').Count(l => l.StartsWith("[item") && l.Contains($": {m:MMM} ")));
            }
            // The nearest of the five months back without check-ins; the month after it gets one late on its last day
            // (the app asks up to that day's midnight).
            var empty = month.AddMonths(-Enumerable.Range(1, 5).First(i => In(month.AddMonths(-i)).Count == 0));
            // Two months after the empty month's start, less four hours, is 8 pm on the last day
            // of the next month: an empty month starting March 1 gives April 30, 20:00.
            var lastDay = new CheckinRecord { DateTime = empty.AddMonths(2).AddHours(-4), ClubId = "c-101" };
            checkins.Add(lastDay);
            // The live server's store is locked while the shared list is changed; the local seed
            // copy above only feeds the expected counts.
            lock (AppSession.Store)
                AppSession.Store.FindByEmail("alex.rivera@example.com").Checkins.Add(lastDay);
            try
            {
                OpenFromMenu(app, "My club", "Check-in history");
                Assert.StartsWith("== Check-In History", app.Screen);
                Shows(month);
                var newest = In(month).FirstOrDefault();
                if (newest != null)
                    Assert.Contains($"[item 2: {newest.DateTime:MMM dd} / {newest.DateTime.ToString("hh:mm tt").ToLower()} / {seed.FindClub(newest.ClubId).Club.Name}]", app.Screen);

                // Back a month and forward again before that month has come: its late answer does not replace the list.
                Assert.Equal(new string[2], app.Host.MainThread.Invoke(() => new[] { app.Host.Screen.Touch("tap", 1, null), app.Host.Screen.Touch("tap", 2, null) }));
                app.Run("wait");
                Shows(month);
                Assert.DoesNotContain($": {month.AddMonths(-1):MMM} ", app.Screen);

                // Goes back one month at a time down to the month after the empty one, checking
                // each month's list on the way.
                for (var m = month.AddMonths(-1); m > empty; m = m.AddMonths(-1))
                {
                    app.Run("tap 1", "wait");
                    Shows(m);
                }
                Assert.Contains($"{lastDay.DateTime:MMM dd} / {lastDay.DateTime.ToString("hh:mm tt").ToLower()} / Springfield Downtown]", app.Screen);
                app.Run($"tap {app.Number("Share report]")}", "wait");
                var report = SharedPdf(app, $"Check-In History {empty.AddMonths(1):MMMM-yyyy}");
                // The report's period runs from that month's first day to the added check-in's
                // date.
                Assert.Contains($"(Period: {empty.AddMonths(1):MM/dd/yyyy} - {lastDay.DateTime:MM/dd/yyyy})", report);
                // The report writes times in the invariant culture's h:mm tt form, unlike the
                // screen's lower-case hh:mm tt.
                Assert.Contains($"({lastDay.DateTime:MM/dd/yyyy}   {lastDay.DateTime.ToString("h:mm tt", CultureInfo.InvariantCulture)}", report);
                Assert.Contains($"Total: {In(empty.AddMonths(1)).Count} check-in\\(s\\)", report);

                // One more step back reaches the month with no check-ins, which shows the empty
                // state and no share button.
                app.Run("tap 1", "wait");
                Shows(empty);
                Assert.Contains("No check-ins yet.", app.Screen);
                Assert.DoesNotContain("Share report", app.Screen);
            }
            finally
            {
                // The added check-in is removed from the shared store even if an assert fails, so
                // later tests against the same server see only the seed.
                lock (AppSession.Store)
                    AppSession.Store.FindByEmail("alex.rivera@example.com").Checkins.Remove(lastDay);
            }
        }
    }
}
