using System;
using System.IO;
using System.Linq;
using Xunit;

namespace LORVINOR.Tests
{
    /// <summary>The club jobs through the app: find a club and its details, club capacity, book club classes, get help.</summary>
    [Collection("app")]
    public class ClubTests
    {
        [Fact]
        public void AMemberFindsClubsNearThemAndNearAPlaceAndOpensAClubsDetails()
        {
            using var app = new AppSession();
            app.SignIn("alex.rivera@example.com", "Classic#2024");
            app.Run($"tap {app.Number("Springfield Downtown]")}", "wait");
            app.Run($"tap {app.Number(": Find A Club]")}");

            // The device's location (host settings: downtown Springfield) gives the first list, nearest first.
            var screen = NearMe(app);
            AssertInOrder(screen, "Springfield Downtown /", "Springfield West /", "Chatham Crossing /");
            var centre = MapCentre(app);

            // A place typed in the location search is geocoded; the clubs near it come nearest first.
            screen = Search(app, "Chatham");
            AssertInOrder(screen, "Chatham Crossing /", "Springfield West /", "Springfield Downtown /");

            screen = app.Run($"tap {app.Number(": View details]")}", "wait");
            Assert.True(screen.StartsWith("== Club info =="), screen);
            Assert.Contains("Chatham Crossing\n900 N Main St\nChatham, IL 62629", screen);
            Assert.Contains("Daily: 5:00 AM - 10:00 PM", screen);
            Assert.Contains("30-Minute Circuit", screen);
            var phone = Phone(() => app.Run($"tap {app.Number("+1 217 555 0103]")}", $"tap {app.Number("Directions]")}"));
            Assert.Contains("[phone] dial +1 217 555 0103", phone);
            Assert.Contains("[phone] open http://maps.google.com/?daddr=39.685,-89.704", phone);
            // A phone in a language that writes decimal commas (the app's Spanish) gets the same link.
            var culture = app.Host.MainThread.Invoke(() => System.Globalization.CultureInfo.CurrentCulture);
            app.Host.MainThread.Invoke(() => { System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("es-ES"); });
            try
            {
                phone = Phone(() => app.Run($"tap {app.Number("Directions]")}"));
            }
            finally
            {
                app.Host.MainThread.Invoke(() => { System.Globalization.CultureInfo.CurrentCulture = culture; });
            }
            Assert.Contains("[phone] open http://maps.google.com/?daddr=39.685,-89.704", phone);

            // The device's location again after that search: the map centres as it did the first time, on the clubs found now, not on those the search listed.
            app.Run("back");
            for (var i = 0; i < 2 && !app.Screen.Contains("Current location]"); i++)
                app.Run($"type {app.Number("Address, Zip Code, or City")} C");
            app.Run($"tap {app.Number("Current location]")}", "wait");
            Assert.Equal(centre, MapCentre(app));

            // A place with no club within reach shows the list's empty state.
            screen = Search(app, "Anchorage");
            Assert.Contains("We couldn't find anything, sorry.", screen);
            Assert.DoesNotContain("View details]", screen);
        }

        [Fact]
        public void TheHomeClubsCapacityShowsTheCrowdNowAndItsHistory()
        {
            var store = LORVINOR.Server.Store.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
            var club = store.FindClub("c-101");
            var before = LORVINOR.Server.Store.Occupancy(club);
            using var app = new AppSession();
            app.SignIn("alex.rivera@example.com", "Classic#2024");

            var screen = app.Run($"tap {app.Number("Springfield Downtown]")}", "wait");
            var after = LORVINOR.Server.Store.Occupancy(club);
            Assert.True(screen.StartsWith("== Club capacity =="), screen);
            Assert.True(screen.Contains($"CrowdMeterIndicator, Value={before} /") || screen.Contains($"CrowdMeterIndicator, Value={after} /"), screen);
            Assert.Contains("120 Main St, Springfield, IL 62701", screen);
            Assert.Contains("Open 24/7\nChristmas Day (Dec 25): closed", screen);

            // Monday's history: the club's usual visitors at 6 pm (110) times Monday's share (1.1).
            screen = app.Run($"tap {app.Number("MON]")}");
            Assert.Contains("HoursOfDay18Visits=121,", screen);

            // With the capacity indicator switched on, the club's details show the crowd now once the club has loaded.
            HomeJobs.RemoteConfiguration(("FeatureToggles_ShowClubCapacityIndicator", "true"));
            screen = app.Run($"tap {app.Number("Club Details]")}", "wait");
            Assert.True(screen.StartsWith("== Club details ==") && screen.Contains("\nClub capacity\n"), screen);
        }

        [Fact]
        public void AMemberBooksAClubClassSetsAReminderAndCancelsIt()
        {
            using var app = new AppSession();
            app.SignIn("carlos.diaz@example.com", "BlackCard#2024");
            var screen = app.Run($"tap {OpenMenuGroupOf(app, "Classes]")}", "wait");
            Assert.True(screen.StartsWith("== Classes =="), screen);

            // The first day ahead with a class that has room (the list holds the club's classes, not only the member's),
            // from the day after tomorrow: tomorrow's classes take a reminder only until the evening.
            for (var day = 2; day <= 8 && !app.Screen.Contains("Book Session]"); day++)
            {
                screen = app.Run($"pick {app.Number("[date")} {DateTime.Today.AddDays(day):yyyy-MM-dd}");
                foreach (var session in screen.Split('\n').Where(l => l.StartsWith("[item") && l.Contains(" / ")).ToList())
                {
                    if (app.Run($"tap {app.Number(session)}", "wait").Contains("Book Session]"))
                        break;
                    app.Run("back");
                }
            }
            var title = app.Screen.Split('\n')[1];

            screen = app.Run($"tap {app.Number("Book Session]")}", "wait");
            Assert.Contains("You're in!", screen);
            var phone = Phone(() => app.Run($"tap {app.Number("Set a Reminder]")}"));
            Assert.Contains($"[phone] notification scheduled for", phone);
            Assert.Contains($"Your booked session, {title}, is at", phone);
            Assert.Contains("Reminder scheduled!", app.Screen);
            app.Run($"tap {app.Number("Ok]")}", "back", "back");

            // Opened again, the schedule from the server holds the member's enrolment.
            screen = app.Run($"tap {app.Number("Classes]")}", "wait");
            Assert.Contains(": Sessions Attending]", screen);
            app.Run($"tap {app.Number($" / {title}]")}", "wait");
            Assert.Contains("You're in!", app.Screen);

            // Cancelled, the page offers the class again (it stays open) and the server's list no longer holds the member.
            app.Run($"tap {app.Number("Cancel]")}");
            phone = Phone(() => app.Run($"tap {app.Number("Yes]")}", "wait"));
            Assert.Contains("[phone] notification cancelled", phone);
            Assert.Contains("Book Session]", app.Screen);
            Assert.DoesNotContain("Sessions Attending", app.Run("back", "wait"));
            app.Run("back", "wait");
            screen = app.Run($"tap {app.Number("Classes]")}", "wait");
            Assert.True(screen.StartsWith("== Classes =="), screen);
            Assert.DoesNotContain("Sessions Attending", screen);

            // Reminders of this class on January 11 and November 1 at one time, and on January 11 a year on, are each kept.
            var scheduled = ((LORVINOR.Host.HostNotificationService)Core.Dependencies.NotificationService).Scheduled;
            var count = scheduled.Count;
            var year = DateTime.Today.Year + 1;
            foreach (var start in new[] { new DateTime(year, 1, 11, 10, 0, 0), new DateTime(year, 11, 1, 10, 0, 0), new DateTime(year + 1, 1, 11, 10, 0, 0) })
            {
                Phone(() => app.Host.MainThread.Invoke(() => Core.SessionReminderScheduler.ScheduleSessionNotification(new Models.Session { Title = title, StartDateClubLocalTime = new DateTimeOffset(start) })));
                Assert.Contains("Reminder scheduled!", app.Run("wait"));
                app.Run($"tap {app.Number("Ok]")}");
            }
            Assert.Equal(count + 3, scheduled.Count);
        }

        [Fact]
        public void AFullClassIsShownFullAndCannotBeBooked()
        {
            using var app = new AppSession();
            app.SignIn("carlos.diaz@example.com", "BlackCard#2024");
            app.Run($"tap {OpenMenuGroupOf(app, "Classes]")}", "wait");

            // Tuesday's HIIT at the home club: 15 places, 15 booked at the desk.
            var tuesday = Enumerable.Range(1, 7).Select(d => DateTime.Today.AddDays(d)).First(d => d.DayOfWeek == DayOfWeek.Tuesday);
            var screen = app.Run($"pick {app.Number("[date")} {tuesday:yyyy-MM-dd}");
            screen = app.Run($"tap {app.Number(" / HIIT]")}", "wait");
            Assert.Contains("Sorry, Session is full!", screen);
            Assert.DoesNotContain("Book Session]", screen);
        }

        [Fact]
        public void ASignedOutUserAsksForHelpFromTheSignInPageAndTheSupportLink()
        {
            using var app = new AppSession();

            var screen = app.Run($"tap {app.Number("Support]")}");
            Assert.True(screen.StartsWith("== Support =="), screen);
            screen = app.Run($"tap {app.Number("Submit]")}");
            Assert.Contains("Please enter your first name.", screen);
            Assert.Contains("Please enter your last name.", screen);
            Assert.Contains("Please enter a valid email address.", screen);
            Assert.Contains("Please choose a request type.", screen);
            Assert.Contains("Please describe your request.", screen);

            app.Run($"type {app.Number("First name")} Fiona", $"type {app.Number("Last name")} Brooks", $"type {app.Number("Email =")} fiona.brooks@example.com",
                $"pick {app.Number("Request type")} Problem logging In", $"type {app.Number("Description")} I cannot sign in on my new phone.");
            screen = app.Run($"tap {app.Number("Submit]")}", "wait");
            Assert.Contains("Your support request has been received.", screen);
            screen = app.Run($"tap {app.Number("OK]")}", "wait");
            Assert.True(screen.StartsWith("== LoginPage =="), screen);

            // The support link opens the same form over the page shown.
            screen = app.Run("link https://www.orbitgym.example/mobile/support?source=email");
            Assert.True(screen.StartsWith("== Support =="), screen);
            Assert.Contains("Done]", screen);
        }

        [Fact]
        public void AMemberFindsTheirClubsContactsAndAnotherClubsFromTheMenu()
        {
            using var app = new AppSession();
            app.SignIn("alex.rivera@example.com", "Classic#2024");
            var screen = app.Run($"tap {OpenMenuGroupOf(app, "Club and member support]")}", "wait");
            Assert.True(screen.StartsWith("== Club & Member Support =="), screen);
            Assert.Contains("Springfield Downtown\n120 Main St, Springfield, IL 62701", screen);
            Assert.Contains("[phone] dial +1 217 555 0101", Phone(() => app.Run($"tap {app.Number("Give us a call!]")}")));

            screen = app.Run($"tap {app.Number("Choose a different club]")}");
            Assert.Contains("What club would you like to contact?", screen);
            screen = NearMe(app);
            Assert.Contains("[item 4: Springfield West / 4400 Wabash Ave, Springfield, IL 62711 / +1 217 555 0102 / Call]", screen);
            Assert.Contains("[phone] dial +1 217 555 0102", Phone(() => app.Run($"tap {app.Number("+1 217 555 0102]")}")));
        }

        /// <summary>The club list near the device: once the user allows the location (a second time it shows at once).</summary>
        /// <summary>Opens the left menu and the group that holds the item; answers the item's number.</summary>
        static int OpenMenuGroupOf(AppSession app, string item)
        {
            app.Run("tap 1", "wait");
            foreach (var group in new[] { "My club]", "Help]", "My account]", "Profile]", "Legal]" })
            {
                if (app.Screen.Contains(item))
                    break;
                app.Run($"tap {app.Number(group)}", "wait");
            }
            return app.Number(item);
        }

        /// <summary>Where the club map is centred.</summary>
        static (double Lat, double Long) MapCentre(AppSession app) =>
            app.Host.MainThread.Invoke(() => ((LORVINOR.Forms.ChooseAClubViewModel)HomeJobs.Top(app).BindingContext).MapPosition is { } centre ? (centre.Lat, centre.Long) : default);

        static string NearMe(AppSession app) =>
            app.Screen.Contains("Find clubs near me]") ? app.Run($"tap {app.Number("Find clubs near me]")}", "wait") : app.Run("wait");

        /// <summary>A touch on the search bar opens the location search (the very first one only readies it); there the place is typed and searched.</summary>
        static string Search(AppSession app, string place)
        {
            for (var i = 0; i < 2 && !app.Screen.Contains("Current location]"); i++)
                app.Run($"type {app.Number("Address, Zip Code, or City")} {place[0]}");
            return app.Run($"type {app.Number("Address, Zip Code, or City")} {place}", "wait");
        }

        static void AssertInOrder(string screen, params string[] texts)
        {
            var positions = texts.Select(t => screen.IndexOf(t, StringComparison.Ordinal)).ToList();
            Assert.True(positions.All(p => p >= 0) && positions.SequenceEqual(positions.OrderBy(p => p)), screen);
        }

        /// <summary>What the phone stand-ins print (dial, open, notifications) while the commands run.</summary>
        static string Phone(Action run)
        {
            var console = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                run();
            }
            finally
            {
                Console.SetOut(console);
            }
            return printed.ToString();
        }
    }
}
