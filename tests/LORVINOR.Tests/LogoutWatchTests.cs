/*
 * Checks through the running app that the watch receives its logout only on confirmation. After
 * No, the output of Printed lacks the watch logout line. After Log out again and Yes, it holds it.
 * SignedIn and Printed come from the statically imported test classes.
 */
using Xunit;
using static LORVINOR.Tests.BillingTests;
using static LORVINOR.Tests.MenuAndLinkTests;

namespace LORVINOR.Tests
{
    /// <summary>The watch is signed out only when the member confirms Log out.</summary>
    [Collection("app")]
    public class LogoutWatchTests
    {
        [Fact]
        public void AnsweringNoLeavesTheWatchSignedInAndYesSignsItOut()
        {
            using var app = SignedIn("bianca.chen@example.com", "ClassicPlus#2024");
            app.Run("tap 1", "wait");
            app.Run($"tap {app.Number("Log out]")}");
            Assert.DoesNotContain("[watch] logout", Printed(app, $"tap {app.Number("No]")}"));
            app.Run("wait");
            app.Run($"tap {app.Number("Log out]")}");
            Assert.Contains("[watch] logout", Printed(app, $"tap {app.Number("Yes]")}"));
        }
    }
}
