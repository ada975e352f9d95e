// The start: what Android's MainActivity.OnCreate does (LORVINOR.Android/src/Android/MainActivity.cs), with this
// machine's stand-ins; then the console is the phone's screen and touch (see HostApp and Screen).
using System.Linq;
using LORVINOR.Core;
using LORVINOR.Forms;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using static LORVINOR.Forms.DeepLinkUtilities;

namespace LORVINOR.Host
{
    public static class Program
    {
        /// <summary>
        /// Starts the app as the phone does: the services MainActivity registers (HostServices), Forms on the host's
        /// platform, `new App()` loaded and started. Links (`link URL`) reach it as HandleIntentUriIfProvided hands them.
        /// </summary>
        public static HostApp Start()
        {
            // The app's log goes to standard error (on the phone, to its log), not onto the screen.
            var screen = System.Console.Out;
            System.Console.SetOut(System.Console.Error);
            LORVINOR.Utilities.Logger.Current.Trace("Host start");
            System.Console.SetOut(screen);
            foreach (var target in NLog.LogManager.Configuration.AllTargets.OfType<NLog.Targets.ConsoleTarget>())
                target.StdErr = true;
            NLog.LogManager.ReconfigExistingLoggers();

            return HostApp.Start(HostServices.Register, () =>
            {
                App application = new App();
                application.On<Xamarin.Forms.PlatformConfiguration.Android>()
                    .UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
                return application;
            }, url =>
            {
                var intentLink = new LinkIntent(url);
                HandleDeepLink(intentLink);
            });
        }

        static void Main()
        {
            Start().RunConsole(System.Console.In, System.Console.Out);
        }
    }
}
