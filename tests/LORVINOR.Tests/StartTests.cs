/*
 * Checks that a fresh session with no stored sign-in opens on LoginPage with Sign in and Create
 * account.
 */
using Xunit;

namespace LORVINOR.Tests
{
    [Collection("app")]
    public class StartTests
    {
        [Fact]
        public void ASignedOutUserLandsOnTheSignInPage()
        {
            using var app = new AppSession();

            Assert.StartsWith("== LoginPage ==", app.Screen);
            Assert.Contains("Sign in]", app.Screen);
            Assert.Contains("Create account]", app.Screen);
        }
    }
}
