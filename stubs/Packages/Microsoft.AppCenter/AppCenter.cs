// Stand-in for the Microsoft.AppCenter package: starting services and the user id are recorded in a local
// log file (appcenter.log in the app's data folder); nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Microsoft.AppCenter.Analytics")]
[assembly: InternalsVisibleTo("Microsoft.AppCenter.Crashes")]

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private static readonly HashSet<Type> startedServices = new HashSet<Type>();

        /// <summary>LORVINOR_DATA_DIR when set, otherwise a LORVINOR folder in the user's local application data.</summary>
        internal static string DataFolder
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("LORVINOR_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LORVINOR");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>Starts each service once; a service's static set-up runs when it starts.</summary>
        public static void Start(string appSecret, params Type[] services)
        {
            foreach (var service in services)
            {
                lock (startedServices)
                {
                    if (!startedServices.Add(service))
                        continue;
                }
                RuntimeHelpers.RunClassConstructor(service.TypeHandle);
                Log($"start {service.Name}");
            }
        }

        public static void SetUserId(string userId)
        {
            Log($"user {userId}");
        }

        internal static bool IsStarted(Type service)
        {
            lock (startedServices)
            {
                return startedServices.Contains(service);
            }
        }

        internal static void Log(string line)
        {
            lock (startedServices)
            {
                File.AppendAllText(Path.Combine(DataFolder, "appcenter.log"), $"{DateTimeOffset.UtcNow:O} {line}{Environment.NewLine}");
            }
        }
    }
}
