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

        public AppSession(string dataDir = null)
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
            System.Environment.SetEnvironmentVariable("LORVINOR_SETTINGS", settingsFile);
            System.Environment.SetEnvironmentVariable("LORVINOR_DATA_DIR", DataDir);
            Host = Program.Start();
            Screen = Host.Run("wait");
        }

        public string DataDir { get; }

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
            Assert.True(line != null, $"'{text}' is not on the screen:\n{Screen}");
            var start = line.IndexOf('[');
            var parts = line.Substring(start + 1).Split(' ', ':');
            return int.Parse(parts[1]);
        }

        public void Dispose() => Host.Quit();
    }

    [CollectionDefinition("app", DisableParallelization = true)]
    public class AppCollection
    {
    }
}
