/*
 * Runs the account jobs end to end through AppSession: Run takes scripted steps ("tap N", "type N
 * text", "back", "wait"), where N is what app.Number returns for a piece of an element's text.
 * Screen holds the current page's text, headed "== PageName". WaitFor returns the screen once one
 * of the given headings shows. The tests share the xUnit collection "app", so they never run in
 * parallel with each other. The last test calls the services and AuthenticationManager directly
 * once a session is open. The helpers fill the create-account form and walk past the optional
 * migration wizard into the guided login.
 */
using LORVINOR.Core;
using LORVINOR.Models;
using Xunit;
using static LORVINOR.Models.DTO.GALDALIN.MobileService.MobileServiceDTOExtensions;

namespace LORVINOR.Tests
{
    /// <summary>
    /// The account jobs as a new user runs them: create an account, forgot password, migration and set password,
    /// choosing how to become a member; then the branches they rest on.
    /// </summary>
    [Collection("app")]
    public class AccountTests
    {
        [Fact]
        public void ANewUserCreatesAnAccountThenSignsInToChooseHowToJoin()
        {
            using var app = new AppSession();
            // On sign-in this label opens the create-account page; on that page the same label is
            // the submit button, so the later tap sends the form.
            app.Run($"tap {app.Number("Create account]")}");
            FillCreateAccount(app, "Nora", "Quinn", "nora.quill@example.com", "Sunrise#77", "Sunrise#77");

            app.Run($"tap {app.Number("Create account]")}");
            Assert.StartsWith("== CheckEmailPage", app.Screen);
            Assert.Contains("Verify your email", app.Screen);

            // "Got it" goes back to sign-in, which first offers the migration wizard.
            app.Run($"tap {app.Number("Got it]")}");
            app.WaitFor("== User Migration");
            app.Run($"tap {app.Number("I'm not an existing app user.")}");
            // The screen is not the guided login's email step, so SignInAsGuided walks there
            // first. The new account then lands on LoginSelectionPage, where a user picks how to
            // join.
            Assert.StartsWith("== LoginSelectionPage", SignInAsGuided(app, "nora.quill@example.com", "Sunrise#77"));
        }

        [Fact]
        public void CreateAccountShowsTheRuleOrServerMessageUnderEachField()
        {
            using var app = new AppSession();
            app.Run($"tap {app.Number("Create account]")}");

            // All three local rules fail: the domain has no dot, "abcdefg!" has only two kinds,
            // and the confirmation differs in its last character.
            FillCreateAccount(app, "Olive", "Park", "olive.park@example", "abcdefg!", "abcdefg?");
            app.Run($"tap {app.Number("Create account]")}", "wait");
            Assert.Contains("Please enter a valid email address.", app.Screen);
            Assert.Contains("Your password must contain at least 3 of the following:", app.Screen);
            Assert.Contains("Passwords must match.", app.Screen);

            // The server's answers: an email it holds, a common password, a password with the user's name.
            FillCreateAccount(app, "Olive", "Park", "alex.rivera@example.com", "Meadow#42", "Meadow#42");
            // This email belongs to a seeded account, so the server answers with a conflict shown
            // under the email field.
            app.Run($"tap {app.Number("Create account]")}", "wait");
            Assert.Contains("Email already associated with an account.", app.Screen);

            FillCreateAccount(app, "Olive", "Park", "olive.park@example.com", "Password1", "Password1");
            app.Run($"tap {app.Number("Create account]")}", "wait");
            // The previous conflict is not shown again: a server answer lasts for one validation
            // (see AccountRulesTests).
            Assert.DoesNotContain("Email already associated", app.Screen);
            Assert.Contains("Password is too common", app.Screen);

            FillCreateAccount(app, "Olive", "Park", "olive.park@example.com", "Olive#Park9", "Olive#Park9");
            app.Run($"tap {app.Number("Create account]")}", "wait");
            // "Olive#Park9" meets every local rule but contains the user's names, which the server
            // refuses; the page stays on Create account.
            Assert.Contains("Password contains user information", app.Screen);
            Assert.StartsWith("== Create account", app.Screen);
        }

        [Fact]
        public void ForgotPasswordSendsTheResetEmailForAWellFormedAddress()
        {
            using var app = new AppSession();
            OpenGuidedSignIn(app);
            // The partial address typed on the email step is carried to the forgot-password page,
            // so the next tap sends it unchanged.
            app.Run($"type {app.Number("[entry 1")} bianca.chen@", $"tap {app.Number("Forgot password?]")}");
            Assert.StartsWith("== ForgotPasswordPage", app.Screen);

            // A malformed address: the sign-in service refuses it and the page says so.
            app.Run($"tap {app.Number("Reset password]")}", "wait");
            Assert.Contains("-- dialog: Reset failed --", app.Screen);
            app.Run($"tap {app.Number("Ok]")}");

            // An empty one: nothing is sent.
            app.Run($"type {app.Number("[entry 1")}", $"tap {app.Number("Reset password]")}");
            Assert.StartsWith("== ForgotPasswordPage", app.Screen);
            // No dialog appears and the page stays put, which shows the empty field stops the
            // request on the page.
            Assert.DoesNotContain("-- dialog", app.Screen);

            app.Run($"type {app.Number("[entry 1")} bianca.chen@example.com", $"tap {app.Number("Reset password]")}");
            Assert.StartsWith("== CheckEmailPage", app.Screen);
            Assert.Contains("We sent you an email with a link to reset your password.", app.Screen);

            // A second request at once is rate limited.
            app.Run("back");
            // Back on the forgot-password page the field still holds the address. This tap repeats
            // the request within the server's 30-second window (Store.RequestPasswordReset), so it
            // fails.
            app.Run($"tap {app.Number("Reset password]")}", "wait");
            Assert.Contains("-- dialog: Reset failed --", app.Screen);
        }

        [Fact]
        public void ALegacyMemberMigratesSetsAPasswordAndSignsIn()
        {
            using var app = new AppSession();
            SignInTests.GusStillToMigrate();
            app.Run($"tap {app.Number("Sign in]")}");
            app.WaitFor("== User Migration");
            // A domain without a dot fails the wizard's email format check and the page shows the
            // rule's message.
            app.Run($"type {app.Number("[entry 1")} gus.okafor@example", $"tap {app.Number("Let's get this started!]")}");
            Assert.Contains("Please enter a valid email address.", app.Screen);

            app.Run($"type {app.Number("[entry 1")} gus.okafor@example.com", $"tap {app.Number("Let's get this started!]")}");
            Assert.StartsWith("== CheckEmailPage", app.Screen);
            Assert.Contains("Check your email to update your login", app.Screen);

            // Back at sign-in, the migrated account has no password yet: the app asks for one.
            app.Run($"tap {app.Number("I received my email!]")}");
            // The migrated account has no password yet, so Next on the email step leads to
            // SetPasswordPage rather than the password entry.
            app.Run($"type {app.Number("[entry 1")} gus.okafor@example.com", $"tap {app.Number("Next]")}");
            Assert.StartsWith("== SetPasswordPage", app.Screen);
            Assert.Contains("Welcome back, Gus!", app.Screen);
            app.Run($"type {app.Number("[entry 1")} Letmein#99", $"type {app.Number("[entry 3")} Letmein#99", $"tap {app.Number("Create Password]")}");
            Assert.StartsWith("== CheckEmailPage", app.Screen);

            app.Run($"tap {app.Number("Got it]")}", "wait");
            var home = SignInAsGuided(app, "gus.okafor@example.com", "Letmein#99");
            // Either heading is accepted, because the app may open profile editing before the
            // dashboard.
            Assert.True(home.StartsWith("== IntroEditProfilePage") || home.StartsWith("== DashboardPage"), home);
        }

        [Fact]
        public void ASignedInNonMemberChoosesAClubLinksAMembershipOrSkipsToHome()
        {
            using var app = new AppSession();
            // SignIn returns the first page after sign-in. This account has no membership, so it
            // lands on LoginSelectionPage, and the digital membership button is absent without a
            // per-user flag.
            Assert.StartsWith("== LoginSelectionPage", app.SignIn("fiona.brooks@example.com", "Guest#2024"));
            Assert.DoesNotContain("Subscribe for digital membership", app.Screen);

            app.Run($"tap {app.Number("Join now for in-club membership]")}");
            Assert.StartsWith("== Choose a Club", app.Screen);
            app.Run("back");
            app.Run($"tap {app.Number("I'm already a member]")}");
            Assert.StartsWith("== Link Membership", app.Screen);

            app.Run("back");
            app.Run($"tap {app.Number("Skip for now]")}");
            // The profile-intro page shows only sometimes; it is dismissed when it appears so the
            // dashboard can be reached.
            if (app.WaitFor("== IntroEditProfilePage", "== DashboardPage").StartsWith("== IntroEditProfilePage"))
                app.Run($"tap {app.Number("Maybe later]")}");
            Assert.StartsWith("== DashboardPage", app.WaitFor("== DashboardPage"));
        }

        [Fact]
        public void PerUserFlagsShowDigitalMembershipAndTurnSkipIntoLogOut()
        {
            // ivy.nguyen's account carries per-user feature flags: the digital membership button on,
            // the non-member experience off.
            string dataDir;
            using (var app = new AppSession())
            {
                dataDir = app.DataDir;
                Assert.StartsWith("== LoginSelectionPage", app.SignIn("ivy.nguyen@example.com", "Choose#2024"));
                app.Run($"tap {app.Number("Subscribe for digital membership]")}");
                Assert.StartsWith("== Subscription", app.Screen);

                app.Run("back");
                // The flag that turns off the non-member experience shows Log out in place of Skip
                // for now, and tapping it returns to LoginPage.
                app.Run($"tap {app.Number("Log out]")}", "wait");
                Assert.StartsWith("== LoginPage", app.Screen);
            }

            // Signed out for good: the app opens on the sign-in page again.
            using var again = new AppSession(dataDir);
            Assert.StartsWith("== LoginPage", again.Screen);
        }

        [Fact]
        public void MigrationAndLookupAnswerEachAccountState()
        {
            using var app = new AppSession();
            var services = Dependencies.GALDALINServices;

            // A blank email gives Error, an unknown one gives UserNotFound, and an account whose
            // sign-in already exists gives UserPreviouslyMigrated.
            Assert.Equal(UserMigrationStatus.Error, services.MigrateUser(" ", true).GetAwaiter().GetResult());
            Assert.Equal(UserMigrationStatus.UserNotFound, services.MigrateUser("nobody@example.com", true).GetAwaiter().GetResult());
            Assert.Equal(UserMigrationStatus.UserPreviouslyMigrated, services.MigrateUser("alex.rivera@example.com", false).GetAwaiter().GetResult());
            // A final answer is remembered: the same email is not sent again unless the caller insists.
            Assert.Equal(UserMigrationStatus.UserAlreadyChecked, services.MigrateUser("alex.rivera@example.com", false).GetAwaiter().GetResult());
            Assert.Equal(UserMigrationStatus.UserPreviouslyMigrated, services.MigrateUser("alex.rivera@example.com", true).GetAwaiter().GetResult());

            // A failed universal login hands back the email in userAuthFailure; only a started migration counts.
            var callback = "com.gymapp.mobile://127.0.0.1/android/com.gymapp.mobile/callback?error=access_denied&userAuthFailure=";
            // Both calls give false: the first account has not started a migration, and the second
            // URL has no userAuthFailure at all.
            Assert.False(AuthenticationManager.ProcessFailedLoginForMigration(callback + "carlos.diaz%40example.com").GetAwaiter().GetResult());
            Assert.False(AuthenticationManager.ProcessFailedLoginForMigration("com.gymapp.mobile://127.0.0.1/callback?error=access_denied").GetAwaiter().GetResult());

            // AccountLookup reports HasPassword for an account that has one, UnknownEmail for an
            // address the server lacks, and Error for an empty one.
            Assert.Equal(AccountLookupResponse.LookupDetailsCode.HasPassword, services.AccountLookup("alex.rivera@example.com").GetAwaiter().GetResult().Code);
            Assert.Equal(AccountLookupResponse.LookupDetailsCode.UnknownEmail, services.AccountLookup("nobody@example.com").GetAwaiter().GetResult().Code);
            Assert.Equal(AccountLookupResponse.LookupDetailsCode.Error, services.AccountLookup("").GetAwaiter().GetResult().Code);
        }

        static void FillCreateAccount(AppSession app, string first, string last, string email, string password, string confirm)
        {
            // Fields are found by entry number, except the confirmation, which is found by its
            // label text.
            app.Run($"type {app.Number("[entry 1")} {first}", $"type {app.Number("[entry 2")} {last}", $"type {app.Number("[entry 3")} {email}",
                $"type {app.Number("[entry 4")} {password}", $"type {app.Number("Confirm password =")} {confirm}");
        }

        /// <summary>From the sign-in page past the migration wizard to the guided login's email step.</summary>
        static void OpenGuidedSignIn(AppSession app)
        {
            app.Run($"tap {app.Number("Sign in]")}");
            // The migration wizard appears only sometimes. When it does, declining it returns to
            // sign-in, and tapping Sign in again opens the guided login. WaitFor returns whichever
            // heading shows first.
            if (app.WaitFor("== User Migration", "== GuidedLoginCredentialsPage").StartsWith("== User Migration"))
            {
                app.Run($"tap {app.Number("I'm not an existing app user.")}");
                app.Run($"tap {app.Number("Sign in]")}");
            }
        }

        /// <summary>The guided login from the sign-in page (or its email step), until the app leaves sign-in.</summary>
        static string SignInAsGuided(AppSession app, string email, string password)
        {
            // A caller may already stand on the email step, so the wizard is walked only when it
            // does not.
            if (!app.Screen.StartsWith("== GuidedLoginCredentialsPage"))
                OpenGuidedSignIn(app);
            app.Run($"type {app.Number("[entry 1")} {email}", $"tap {app.Number("Next]")}");
            // The password goes on the second step of the guided login, after Next has accepted
            // the email.
            app.Run($"type {app.Number("[entry 4")} {password}", $"tap {app.Number("Sign in]")}");
            // Returns whichever of the three post-sign-in pages shows first, for the caller to
            // assert on.
            return app.WaitFor("== DashboardPage", "== LoginSelectionPage", "== IntroEditProfilePage");
        }
    }
}
