using Xunit;

namespace LORVINOR.Tests
{
    [Collection("app")]
    public class SignInTests
    {
        [Fact]
        public void AMemberSignsInAndReachesHomeWithTheirClub()
        {
            using var app = new AppSession();

            var screen = app.SignIn("alex.rivera@example.com", "Classic#2024");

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
        }

        [Fact]
        public void AnEmptyFieldOrAWrongPasswordIsToldAndStaysOnTheSignInPage()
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
        }
    }
}
