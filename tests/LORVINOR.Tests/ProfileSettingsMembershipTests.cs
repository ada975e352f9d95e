/*
 * Checks the profile wizard, the profile updates the app sends, the wearable connection and its
 * sync, the membership page and editing the account name, by driving AppSession and reading the
 * in-process server's data. Server sends authorised requests as a given account, getting a fresh
 * password-grant token for each one, and the nested Fitbit class acts for the wearable through the
 * server's /fitbit endpoints. Tests that change server data put it back in finally blocks. Helpers
 * that swap process-wide state, such as console output or the picture path, restore it, because
 * every test in the collection shares one server and one process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using LORVINOR.APIProxy.GALDALIN;
using LORVINOR.Core;
using LORVINOR.Host;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SkiaSharp;
using Xunit;

namespace LORVINOR.Tests
{
    /// <summary>The fitness profile, settings and wearables (Fitbit), my membership and the account name.</summary>
    [Collection("app")]
    public class ProfileSettingsMembershipTests
    {
        [Fact]
        public void AMemberWithoutAProfileAnswersTheWizardAndFindsTheAnswersAgain()
        {
            using var app = new AppSession();
            // This account has no profile, so sign-in stops on the wizard's intro.
            Assert.StartsWith("== IntroEditProfilePage", app.SignIn("dana.kim@example.com", "Trial#2024"));

            app.Run($"tap {app.Number("Sounds Good]")}");
            Assert.Contains("Step 1 of 5", app.Screen);
            // The goal is the tappable view above the line holding "Increase", since that view's
            // texts follow its own line; the server later reports BUILD_MUSCLE.
            app.Run($"tap {Above(app, "Increase")}");
            Assert.Contains("Step 2 of 5", app.Screen);
            app.Run($"tap {Above(app, "Intermediate")}", "wait");
            Assert.Contains("Step 3 of 5", app.Screen);
            // Units are picked before values: cm and kg, then the first picker on the screen takes
            // the height and the second takes the weight.
            Tap(app, "cm]");
            app.Run($"pick {Pickers(app)[0]} 180");
            Tap(app, "kg]");
            app.Run($"pick {Pickers(app)[1]} 75");
            Tap(app, "Next]");
            Assert.Contains("Step 4 of 5", app.Screen);

            // The photo library (the native UI stand-in) gives this picture; it is cropped and kept.
            HostNativeUIService.PicturePath = Picture();
            try
            {
                Tap(app, "Let's Do It!]");
                Tap(app, "Photo Library]");
                Assert.StartsWith("== CropView", app.Screen);
                app.Run($"tap {app.Number("Use photo]")}", "wait");
                Assert.Contains("Looking good!", app.Screen);
                app.Run($"tap {app.Number("Love It!]")}", "wait");
            }
            finally
            {
                // Reset even when the steps fail, so no later test in the process is handed this
                // picture.
                HostNativeUIService.PicturePath = null;
            }
            Assert.Contains("Step 5 of 5", app.Screen);
            app.Run($"tap {app.Number("Let's Do It!]")}");
            Assert.StartsWith("== DashboardPage", app.WaitFor("== DashboardPage"));

            // The stored profile must hold the wizard's answers in the server's names and units.
            var profile = Server.Get("dana.kim@example.com", "Trial#2024", MobileServiceRoutes.GetProfile);
            Assert.Equal("BUILD_MUSCLE", (string)profile["fitnessGoal"]);
            Assert.Equal("INTERMEDIATE", (string)profile["experienceLevel"]);
            Assert.Equal(180, (int)profile["height"]["value"]);
            Assert.Equal("CENTIMETERS", (string)profile["height"]["unit"]);
            Assert.Equal(75, (int)profile["weight"]["value"]);
            Assert.Equal("KILOGRAMS", (string)profile["weight"]["unit"]);

            // Opened again from the left menu: height and weight as stored.
            app.Run("tap 1", "wait");
            Tap(app, "Profile]");
            Tap(app, "Height and weight]");
            app.Run("wait");
            Assert.StartsWith("== SingleEditProfilePage", app.Screen);
            Assert.Contains("= 180 (", app.Screen);
            Assert.Contains("= 75 (", app.Screen);
        }

        [Fact]
        public void AProfileStepSendsItsOwnAnswerAndTheFirstOneMakesTheProfile()
        {
            using var app = new AppSession();
            Assert.StartsWith("== IntroEditProfilePage", app.SignIn("evan.walsh@example.com", "Digital#2024"));
            // The app's service client is called directly, acting as the signed-in account.
            var services = Dependencies.GALDALINServices;

            // The server has no profile: the update is refused (404) and the app creates it instead.
            services.UpdateProfile(70, 160, null, null, MemberProfile.WeightUnits.Pounds, MemberProfile.HeightUnits.Inches).GetAwaiter().GetResult();
            var profile = Server.Get("evan.walsh@example.com", "Digital#2024", MobileServiceRoutes.GetProfile);
            Assert.Equal(70, (int)profile["height"]["value"]);
            Assert.Equal("INCHES", (string)profile["height"]["unit"]);

            // The goal step sends no height or weight: what the server holds stays.
            services.UpdateProfile(null, null, MemberProfile.FitnessGoals.LoseWeight, null).GetAwaiter().GetResult();
            profile = Server.Get("evan.walsh@example.com", "Digital#2024", MobileServiceRoutes.GetProfile);
            Assert.Equal("LOSE_WEIGHT", (string)profile["fitnessGoal"]);
            Assert.Equal(70, (int)profile["height"]["value"]);
            Assert.Equal(160, (int)profile["weight"]["value"]);
        }

        [Fact]
        public void FitbitConnectsThroughItsSignInSyncsItsWorkoutsAndBodyAndStopsWhenTurnedOff()
        {
            // Not in a using block, because the session is replaced by restarted ones; finally
            // disposes whichever is current.
            var app = Start();
            try
            {
                Assert.StartsWith("== DashboardPage", app.SignIn("bianca.chen@example.com", "ClassicPlus#2024"));
                app.Run("tap 1", "wait");
                app.Run($"tap {app.Number("Settings]")}");
                // The first switch on the settings screen is the wearable connection, off for this
                // account at first.
                Assert.EndsWith(": off]", app.Screen.Split('\n').First(l => l.StartsWith("[switch")));
                app.Run($"toggle {app.Number("[switch")}");
                Assert.StartsWith("== FitBitAccessPage", app.Screen);

                // The browser opens Fitbit's sign-in (printed by the launcher stand-in); the member allows the app there
                // and Fitbit sends the browser back to the app with a code.
                var opened = Console(() => app.Run($"tap {app.Number("Allow access]")}"));
                var signIn = opened.Split('\n').Select(l => l.Trim()).First(l => l.StartsWith("[phone] open ")).Substring("[phone] open ".Length);
                // Allow follows that address on the server and returns the redirect meant for the
                // app, which "link" opens in the app.
                app.Run($"link {Fitbit.Allow(signIn)}", "wait");
                Assert.StartsWith("== Settings", app.Screen);
                app.Run("back");
                app.Run($"tap {app.Number("Settings]")}", "wait");
                Assert.EndsWith(": on]", app.Screen.Split('\n').First(l => l.StartsWith("[switch")));

                // A workout the member records on the Fitbit after connecting reaches the server at the next start.
                Fitbit.Log("Evening run", TimeSpan.FromMinutes(30), 250);
                // Disposing and starting again with the same data directory restarts the app while
                // keeping its stored sign-in and connection.
                app.Dispose();
                app = Start(app.DataDir);
                app.Run("wait");
                var activities = Server.Get("bianca.chen@example.com", "ClassicPlus#2024", MobileServiceRoutes.GetActivities + "?pageNumber=1&pageSize=50")["activities"];
                // Exactly one wearable activity of 1800 seconds, the 30 minutes logged above.
                Assert.Single(activities.Where(a => (string)a["sourceApp"] == "FITBIT" && (int)a["durationInSeconds"] == 1800));
                var profile = Server.Get("bianca.chen@example.com", "ClassicPlus#2024", MobileServiceRoutes.GetProfile);
                Assert.Equal("INCHES", (string)profile["height"]["unit"]);
                // The body sync sets the profile height too: 68 inches, compared to zero decimal
                // places.
                Assert.Equal(68, (double)profile["height"]["value"], 0);

                // Turned off, the Fitbit is not read any more.
                app.Run("tap 1", "wait");
                Tap(app, "Settings]");
                app.Run("wait");
                // The toggle turns the connection off, and "back" leaves settings before the next
                // workout is logged.
                app.Run($"toggle {app.Number("[switch")}", "back");
                Fitbit.Log("Swim", TimeSpan.FromMinutes(20), 200);
                app.Dispose();
                app = Start(app.DataDir);
                app.Run("wait");
                activities = Server.Get("bianca.chen@example.com", "ClassicPlus#2024", MobileServiceRoutes.GetActivities + "?pageNumber=1&pageSize=50")["activities"];
                // The 20-minute workout is 1200 seconds; no wearable activity of that length may
                // reach the server.
                Assert.DoesNotContain(activities, a => (string)a["sourceApp"] == "FITBIT" && (int)a["durationInSeconds"] == 1200);
            }
            finally
            {
                app.Dispose();
            }
        }

        /// <summary>
        /// The app started as the phone starts it: a new process, so the wearables service HomePage registered in an
        /// earlier session of this test process (holding that session's Fitbit source) does not carry over.
        /// </summary>
        static AppSession Start(string dataDir = null)
        {
            // TinyIoC's Current container lives as long as the test process, so the earlier
            // registration is removed before the new session starts.
            TinyIoC.TinyIoCContainer.Current.Unregister<IWearablesService>();
            return new AppSession(dataDir);
        }

        [Fact]
        public void AWearableSyncNamesItsSourceOnce()
        {
            // The sync payload's subtype (HealthKitIntegration) holds the data source itself; the inheritance converter
            // must not add a second one (Newtonsoft refuses that, and the sync never left the phone).
            var json = JObject.Parse(JsonConvert.SerializeObject(new HealthKitIntegration
            {
                DatasourceType = DataSourceType.FITBIT,
                SyncPayload = new ProfilePayload { Height = new Height { Value = 70, Unit = HeightUnit.INCHES } }
            }));

            // The serialised JSON names the source as FITBIT and still carries the payload's
            // height.
            Assert.Equal("FITBIT", (string)json["datasourceType"]);
            Assert.Equal(70, (int)json["syncPayload"]["height"]["value"]);
        }

        [Fact]
        public void MyMembershipShowsWhatTheServerHoldsAndTheNameIsEditedInTheMenu()
        {
            using var app = new AppSession();
            Assert.StartsWith("== DashboardPage", app.SignIn("alex.rivera@example.com", "Classic#2024"));
            app.Run("tap 1", "wait");
            Tap(app, "My account]");
            Tap(app, "My membership]");
            app.Run("wait");
            Assert.StartsWith("== MyMembershipPage", app.Screen);
            // Each text the page must print for this Classic account; Massage Chairs, listed on
            // the Black Card keytag, must be absent.
            foreach (var shown in new[] { "Alex Rivera", "Active", "Classic", "Springfield Downtown", "120 Main St, Springfield, IL 62701", "Cardio Equipment", "Locker Rooms", "Free Weights" })
                Assert.Contains(shown, app.Screen);
            Assert.DoesNotContain("Massage Chairs", app.Screen);

            // Covered by another page and shown again, the page still follows the member's details as they change.
            app.Run("link https://orbitgym.example/mobile/support", "wait");
            app.Run("back", "wait");
            Assert.StartsWith("== MyMembershipPage", app.Screen);
            try
            {
                Server.Send(HttpMethod.Put, "alex.rivera@example.com", "Classic#2024", MobileServiceRoutes.UpdateAccount, new { givenName = "Alexandra" });
                // The app sees the changed name only after RefreshUserDetails fetches it.
                Dependencies.UserManager.RefreshUserDetails().GetAwaiter().GetResult();
                Assert.Contains("Alexandra Rivera", app.Run("wait"));
            }
            finally
            {
                // Restores the name on the server and in the app even if the check failed, so
                // other tests see the seeded name.
                Server.Send(HttpMethod.Put, "alex.rivera@example.com", "Classic#2024", MobileServiceRoutes.UpdateAccount, new { givenName = "Alex" });
                Dependencies.UserManager.RefreshUserDetails().GetAwaiter().GetResult();
            }

            app.Run("back");
            // Tapping the name in the menu opens its editor.
            Tap(app, "Alex Rivera]");
            try
            {
                // "type N text" enters text into element N, here the field on the line holding
                // "First name =".
                app.Run($"type {app.Number("First name =")} Alexander");
                Tap(app, "Save]");
                app.Run("wait");
                Assert.Contains("Alexander Rivera]", app.Screen);
                Assert.Equal("Alexander", (string)Server.Get("alex.rivera@example.com", "Classic#2024", MobileServiceRoutes.GetUserDetails)["user"]["givenName"]);

                // An empty name is refused by the server: the menu keeps the name it had.
                Tap(app, "Alexander Rivera]");
                // After the separating space the typed text is blank, which the server refuses.
                app.Run($"type {app.Number("First name =")}  ");
                Tap(app, "Save]");
                app.Run("wait");
                Assert.Contains("Alexander Rivera]", app.Screen);
                Assert.Equal("Alexander", (string)Server.Get("alex.rivera@example.com", "Classic#2024", MobileServiceRoutes.GetUserDetails)["user"]["givenName"]);
            }
            finally
            {
                // Puts the seeded name back, however far the test got.
                Server.Send(HttpMethod.Put, "alex.rivera@example.com", "Classic#2024", MobileServiceRoutes.UpdateAccount, new { givenName = "Alex" });
            }
        }

        /// <summary>A tap on the element whose line holds the text, as the screen shows it now.</summary>
        internal static string Tap(AppSession app, string text) => app.Run($"tap {app.Number(text)}");

        /// <summary>The number of the tappable view just above the line holding the text (a view whose texts come after it).</summary>
        internal static int Above(AppSession app, string text)
        {
            var lines = app.Screen.Split('\n').ToList();
            var index = lines.FindIndex(l => l.Contains(text));
            Assert.True(index > 0, $"'{text}' is not on the screen:\n{app.Screen}");
            // Of the lines before the match, the last one starting with "[tap " is taken; in "[tap
            // 12: X]" the colon is at index 7, so Substring(5, 2) gives 12.
            var line = lines.Take(index).Last(l => l.StartsWith("[tap "));
            return int.Parse(line.Substring(5, line.IndexOf(':') - 5));
        }

        /// <summary>
        /// Picker lines look like "[picker 3: …]"; the number sits between index 8, just after
        /// "[picker ", and the colon, and the list keeps screen order.
        /// </summary>
        static List<int> Pickers(AppSession app) =>
            app.Screen.Split('\n').Where(l => l.StartsWith("[picker ")).Select(l => int.Parse(l.Substring(8, l.IndexOf(':') - 8))).ToList();

        /// <summary>What the app printed (the phone's launcher, share sheet...) while the action ran.</summary>
        internal static string Console(Action action)
        {
            // Console.Out is swapped only while the action runs and restored in finally, so later
            // output, or output after a throw, reaches the real console.
            var screen = System.Console.Out;
            var printed = new StringWriter();
            System.Console.SetOut(printed);
            try
            {
                action();
            }
            finally
            {
                System.Console.SetOut(screen);
            }
            return printed.ToString();
        }

        static string Picture()
        {
            // A new GUID in the name makes each file unique in the temp folder; the picture is 64
            // × 48 pixels of one colour, encoded as PNG.
            var path = Path.Combine(Path.GetTempPath(), "lorvinor-tests-" + Guid.NewGuid().ToString("N") + ".png");
            using var bitmap = new SKBitmap(64, 48);
            bitmap.Erase(SKColors.CornflowerBlue);
            using var data = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Png, 100);
            System.IO.File.WriteAllBytes(path, data.ToArray());
            return path;
        }

        /// <summary>The in-process server, reached as its clients reach it (its address is in the app's settings).</summary>
        internal static class Server
        {
            /// <summary>
            /// Redirects are not followed, so Fitbit.Allow can read the Redirect status and its
            /// Location; one client serves every request.
            /// </summary>
            static readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });

            /// <summary>
            /// Read from the settings file on each use; the trailing slash is trimmed so
            /// "{Address}/{route}" has a single slash.
            /// </summary>
            public static string Address =>
                ((string)JObject.Parse(System.IO.File.ReadAllText(System.Environment.GetEnvironmentVariable("LORVINOR_SETTINGS")))["RemoteConfiguration"]["Environment_GALDALINMobileServiceBaseURL"]).TrimEnd('/');

            public static JToken Get(string email, string password, string route) => Send(HttpMethod.Get, email, password, route, null);

            public static JToken Send(HttpMethod method, string email, string password, string route, object body)
            {
                var request = new HttpRequestMessage(method, $"{Address}/{route}");
                // A new token is fetched for the account on every request.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Token(email, password));
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), System.Text.Encoding.UTF8, "application/json");
                var response = http.SendAsync(request).GetAwaiter().GetResult();
                var text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                // Any failure status fails the test, with the method, route, status code and body
                // in the message.
                Assert.True(response.IsSuccessStatusCode, $"{method} {route}: {(int)response.StatusCode} {text}");
                // An empty body gives null rather than a parse error.
                return string.IsNullOrEmpty(text) ? null : JToken.Parse(text);
            }

            /// <summary>
            /// Sends with no token and no status check; callers check the response themselves.
            /// </summary>
            public static HttpResponseMessage Raw(HttpRequestMessage request) => http.SendAsync(request).GetAwaiter().GetResult();

            static string Token(string email, string password)
            {
                // A password grant posted as a form to /oauth/token; the access_token field of the
                // reply is used as the bearer token.
                var response = http.PostAsync($"{Address}/oauth/token", new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["grant_type"] = "password", ["username"] = email, ["password"] = password, ["client_id"] = "lorvinor-app", ["audience"] = "galdalin-mobile-api"
                })).GetAwaiter().GetResult();
                return (string)JObject.Parse(response.Content.ReadAsStringAsync().GetAwaiter().GetResult())["access_token"];
            }
        }

        /// <summary>The Fitbit side, as the member uses it: its sign-in page and the workouts the Fitbit records.</summary>
        static class Fitbit
        {
            /// <summary>The member allows the app on Fitbit's sign-in page: the address Fitbit sends the browser back to.</summary>
            public static string Allow(string signInUrl)
            {
                var response = Server.Raw(new HttpRequestMessage(HttpMethod.Get, new Uri(signInUrl)));
                Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
                return response.Headers.Location.OriginalString;
            }

            /// <summary>A workout the Fitbit records now (through Fitbit's web API, with a token of its own).</summary>
            public static void Log(string name, TimeSpan duration, int calories)
            {
                var back = Allow($"{Server.Address}/fitbit/oauth2/authorize?response_type=code&client_id=lorvinor-fitbit&redirect_uri=x://fitbit");
                var code = back.Substring(back.IndexOf("code=") + "code=".Length);
                var tokenRequest = new HttpRequestMessage(HttpMethod.Post, $"{Server.Address}/fitbit/oauth2/token")
                {
                    Content = new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "authorization_code", ["code"] = code, ["redirect_uri"] = "x://fitbit" })
                };
                // The token exchange uses Basic authentication: client id and secret joined by a
                // colon, in Base64.
                tokenRequest.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("lorvinor-fitbit:lorvinor-fitbit-secret")));
                var tokenResponse = Server.Raw(tokenRequest).Content.ReadAsStringAsync().GetAwaiter().GetResult();
                var token = (string)JObject.Parse(tokenResponse)["access_token"];
                Assert.True(token != null, tokenResponse);
                // Duration goes in milliseconds, for example 30 minutes as 1800000, and the date
                // is today's local date as yyyy-MM-dd.
                var log = new HttpRequestMessage(HttpMethod.Post, $"{Server.Address}/fitbit/1/user/-/activities.json")
                {
                    Content = new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        ["activityId"] = "90009", ["activityName"] = name, ["manualCalories"] = calories.ToString(),
                        ["durationMillis"] = ((long)duration.TotalMilliseconds).ToString(), ["date"] = DateTime.Now.ToString("yyyy-MM-dd")
                    })
                };
                log.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                // Only Created is accepted as the reply to logging the workout.
                Assert.Equal(HttpStatusCode.Created, Server.Raw(log).StatusCode);
            }
        }
    }
}
