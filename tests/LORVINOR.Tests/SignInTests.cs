using Xunit;

namespace LORVINOR.Tests
{
    [Collection("app")]
    public class SignInTests
    {
        /// <summary>gus.okafor still to migrate, as the seed has him: the sessions share one backend, and a migration spends him.</summary>
        internal static void GusStillToMigrate()
        {
            var gus = AppSession.Store.FindByEmail("gus.okafor@example.com");
            gus.NeedsMigration = true;
            gus.Hash = null;
        }

        [Fact]
        public void AMemberSignsInThroughTheBrowserAndReachesHomeWithTheirClub()
        {
            using var app = new AppSession();
            HomeJobs.RemoteConfiguration(("FeatureToggles_EnableGuidedLogin", "false"), ("FeatureToggles_EnableNativeLogin", "false"));
            GusStillToMigrate();
            // With guided and native sign-in off, Sign in (past the migration question) opens the browser.
            app.OpenGuidedLogin();

            // The sign-in service sends a member still to migrate back to the app with userAuthFailure: the migration starts.
            BrowserSignIn(app, "gus.okafor@example.com", "Unknown#2024");
            Assert.StartsWith("== CheckEmailPage", app.WaitFor("== CheckEmailPage"));
            Assert.Contains("Check your email to update your login", app.Screen);

            app.Run($"tap {app.Number("I received my email!]")}");
            BrowserSignIn(app, "alex.rivera@example.com", "Classic#2024");
            var screen = app.WaitFor("== DashboardPage");

            Assert.True(screen.StartsWith("== DashboardPage =="), screen);
            Assert.Contains("Springfield Downtown", screen);
        }

        [Fact]
        public void AStoredSessionStartsStraightOnHome()
        {
            string dataDir;
            using (var first = new AppSession())
            {
                first.SignIn("alex.rivera@example.com", "Classic#2024");
                dataDir = first.DataDir;
            }

            using var again = new AppSession(dataDir);
            var screen = again.WaitFor("== DashboardPage");

            Assert.True(screen.StartsWith("== DashboardPage =="), screen);
            Assert.Contains("Springfield Downtown", screen);

            // A refresh token the sign-in service no longer knows fails the renewal with the service's reason as the message.
            using var client = new System.Net.Http.HttpClient(new Core.PFRefreshTokenDelegatingHandler(Core.Environment.Auth0AccessTokenUrl,
                Core.Environment.Auth0AuthorizationFlowClientId, null, "revoked", null, new System.Net.Http.HttpClientHandler()));
            var failed = Assert.ThrowsAny<System.Exception>(() => client.GetAsync(Core.Environment.Auth0AccessTokenUrl).GetAwaiter().GetResult());
            Assert.Equal("Unknown or invalid refresh token.", failed.Message);
        }

        [Fact]
        public void AnEmptyFieldOrAWrongPasswordIsToldAndAMemberStillToMigrateSetsAPassword()
        {
            using var app = new AppSession();
            app.OpenGuidedLogin();

            Assert.Contains("Please enter your email.", app.Run($"tap {app.Number("Next]")}"));

            app.Run($"type {app.Number("[entry 1")} alex.rivera@example.com", $"tap {app.Number("Next]")}");
            Assert.Contains("Please enter your password.", app.Run($"tap {app.Number("Sign in]")}"));

            app.Run($"type {app.Number("[entry 4")} Classic#2023");
            var screen = app.Run($"tap {app.Number("Sign in]")}");

            Assert.True(screen.StartsWith("== GuidedLoginCredentialsPage =="), screen);
            Assert.Contains("Wrong email or password.", screen);

            // A member still to migrate is sent the reset email; back at sign-in, they set a password and sign in with it.
            GusStillToMigrate();
            app.Run($"type {app.Number("[entry 1")} gus.okafor@example.com", $"tap {app.Number("Next]")}");
            Assert.StartsWith("== CheckEmailPage", app.Screen);
            Assert.Contains("Check your email to update your login", app.Screen);
            app.Run($"tap {app.Number("I received my email!]")}");
            app.Run($"type {app.Number("[entry 1")} gus.okafor@example.com", $"tap {app.Number("Next]")}");
            app.Run($"type {app.Number("[entry 1")} Letmein#99", $"type {app.Number("[entry 3")} Letmein#99", $"tap {app.Number("Create Password]")}");
            app.Run($"tap {app.Number("Got it]")}");
            app.Run($"type {app.Number("[entry 1")} gus.okafor@example.com", $"tap {app.Number("Next]")}");
            app.Run($"type {app.Number("[entry 4")} Letmein#99", $"tap {app.Number("Sign in]")}");
            if (app.WaitFor("== IntroEditProfilePage", "== DashboardPage").StartsWith("== IntroEditProfilePage"))
                app.Run($"tap {app.Number("Maybe later]")}");
            Assert.StartsWith("== DashboardPage", app.WaitFor("== DashboardPage"));
        }

        /// <summary>The sign-in service's page in the browser: the email and password, then Continue.</summary>
        static void BrowserSignIn(AppSession app, string email, string password)
        {
            app.Run($"type {app.Number("Email =")} {email}", $"type {app.Number("Password =")} {password}", $"tap {app.Number("Continue]")}");
        }
    }
}
