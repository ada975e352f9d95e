using System.Linq;
using Xunit;
using static LORVINOR.Tests.MenuAndLinkTests;
using static LORVINOR.Tests.WorkoutsTests;

namespace LORVINOR.Tests
{
    /// <summary>
    /// Sharing a finished workout: SharingPage draws the picture (backgrounds and icon from the settings' URLs,
    /// the DejaVu fonts from the host's Assets, the calories icon from the UI's resources) and hands it to the share sheet.
    /// </summary>
    [Collection("app")]
    public class SharingTests
    {
        [Fact]
        public void AFinishedWorkoutIsSharedAsAPicture()
        {
            using var app = new AppSession();
            app.SignIn("wes.morgan@example.com", "Workouts#2024");
            app.Run($"tap {app.Number("Workouts]")}");
            app.WaitFor("== Workouts");
            app.Run($"tap {app.Number("[tap 6")}", "wait");
            app.Run($"tap {Unnamed(app, "button", 1)}");
            app.Run($"tap {Unnamed(app, "tap", 3)}");
            app.Run($"tap {app.Number("End Workout]")}");
            app.WaitFor("== CompletedWorkoutPage");

            app.Run($"tap {app.Number("Share]")}", "wait");
            Assert.StartsWith("== Share", app.Screen);
            Assert.DoesNotContain("Something went wrong", app.Screen);
            var shared = Printed(app, $"tap {app.Number("Continue]")}");
            var file = shared.Split('\n').Single(l => l.StartsWith("[phone] share file: ")).Split(' ').Last().Trim();
            var picture = SkiaSharp.SKBitmap.Decode(file);
            Assert.Equal((1586, 2360), (picture.Width, picture.Height));
        }
    }
}
