using System;
using System.IO;
using System.Linq;
using LORVINOR.Host;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LORVINOR.Tests
{
    /// <summary>
    /// The app as host/ starts it (Program.Start: MainActivity's registrations, Forms on the host's platform,
    /// new App()), against stubs/Server started in-process on a free port, with its own data folder.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        static WebApplication server;
        static string settingsFile;

        public HostApp Host { get; }

        /// <summary>environmentName: the build's environment when it is not the seed's (a development build shows the debug pages).</summary>
        public AppSession(string dataDir = null, string environmentName = null)
        {
            if (server == null)
            {
                server = LORVINOR.Server.ServerHost.Build(new[] { "--urls", "http://127.0.0.1:0" });
                server.StartAsync().GetAwaiter().GetResult();
                var address = server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
                settingsFile = Path.Combine(Path.GetTempPath(), "lorvinor-tests-" + Guid.NewGuid().ToString("N") + ".json");
                File.WriteAllText(settingsFile, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json"))
                    .Replace("http://127.0.0.1:5080", address.TrimEnd('/')).Replace("127.0.0.1:5080", new Uri(address).Authority));
            }
            DataDir = dataDir ?? Directory.CreateTempSubdirectory("lorvinor-tests-").FullName;
            var settings = settingsFile;
            if (environmentName != null)
            {
                settings = Path.Combine(Path.GetTempPath(), "lorvinor-tests-" + environmentName + ".json");
                File.WriteAllText(settings, File.ReadAllText(settingsFile).Replace("\"RemoteConfiguration\": {",
                    $"\"RemoteConfiguration\": {{\n    \"Environment_EnvironmentName\": \"{environmentName}\","));
            }
            System.Environment.SetEnvironmentVariable("LORVINOR_SETTINGS", settings);
            System.Environment.SetEnvironmentVariable("LORVINOR_DATA_DIR", DataDir);
            Host = Program.Start();
            Screen = Host.Run("wait");
            for (var i = 0; i < 10 && Screen.StartsWith("== XamarinSplashPage"); i++)
                Screen = Host.Run("wait");
        }

        public string DataDir { get; }

        /// <summary>The in-process server's state (a test adds what the seed does not hold).</summary>
        public static LORVINOR.Server.Store Store => server.Services.GetRequiredService<LORVINOR.Server.Store>();

        public string Screen { get; private set; }

        /// <summary>Runs the commands in turn; answers the screen after the last.</summary>
        public string Run(params string[] commands)
        {
            foreach (var command in commands)
                Screen = Host.Run(command);
            return Screen;
        }

        /// <summary>The number the screen gives the element whose line holds the text (e.g. "[entry 2: Email").</summary>
        public int Number(string text)
        {
            var line = Screen.Split('\n').FirstOrDefault(l => l.Contains(text));
            Assert.True(line != null, $"'{text}' is not on the screen:\n{Screen}\n{string.Join("\n", Host.MainThread.Errors)}");
            var start = line.IndexOf('[');
            var parts = line.Substring(start + 1).Split(' ', ':');
            return int.Parse(parts[1]);
        }

        /// <summary>Signs in from the sign-in page through the guided login, as a member would.</summary>
        public string SignIn(string email, string password)
        {
            OpenGuidedLogin();
            Run($"type {Number("[entry 1")} {email}");
            Run($"tap {Number("Next]")}");
            Run($"type {Number("[entry 4")} {password}");
            Run($"tap {Number("Sign in]")}");
            return WaitFor("== DashboardPage", "== LoginSelectionPage", "== IntroEditProfilePage");
        }

        /// <summary>From the sign-in page to the guided login's email and password (past the migration question).</summary>
        public string OpenGuidedLogin()
        {
            Run($"tap {Number("Sign in]")}");
            if (Screen.StartsWith("== User Migration"))
                Run("wait");
            if (Screen.Contains("I'm not an existing app user."))
                Run($"tap {Number("I'm not an existing app user.")}");
            return Run($"tap {Number("Sign in]")}");
        }

        /// <summary>Lets the app work (`wait`) until the screen starts with one of the titles, or ten waits have passed.</summary>
        public string WaitFor(params string[] titles)
        {
            for (var i = 0; i < 10 && !titles.Any(Screen.StartsWith); i++)
                Run("wait");
            return Screen;
        }

        public void Dispose() => Host.Quit();
    }

    [CollectionDefinition("app", DisableParallelization = true)]
    public class AppCollection
    {
    }
}
