using System;
using System.IO;
using Xunit;
using static LORVINOR.Tests.BillingTests;

namespace LORVINOR.Tests
{
    /// <summary>The watch is signed out only when the member confirms Log out.</summary>
    [Collection("app")]
    public class LogoutWatchTests
    {
        static string Printed(AppSession app, string command)
        {
            var screen = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                app.Run(command);
            }
            finally
            {
                Console.SetOut(screen);
            }
            return printed.ToString();
        }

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
