// Stand-in for the Microsoft.AppCenter.Crashes package: errors are recorded in the local App Center log; an
// unhandled exception is saved as a crash report that the next session reads back. Nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Microsoft.AppCenter.Crashes
{
    public class ErrorReport
    {
        public string Id { get; set; }

        public DateTimeOffset AppErrorTime { get; set; }

        public string StackTrace { get; set; }

        /// <summary>A report read back from the last session carries the exception's message only.</summary>
        [JsonIgnore]
        public Exception Exception { get; set; }

        public string ExceptionType { get; set; }

        public string ExceptionMessage { get; set; }
    }

    public static class Crashes
    {
        private static readonly string reportPath = Path.Combine(AppCenter.DataFolder, "appcenter-crash.json");
        private static readonly ErrorReport lastSessionReport;

        /// <summary>Runs when the service starts: takes the last session's report and watches this session.</summary>
        static Crashes()
        {
            if (File.Exists(reportPath))
            {
                lastSessionReport = JsonConvert.DeserializeObject<ErrorReport>(File.ReadAllText(reportPath));
                lastSessionReport.Exception = new Exception(lastSessionReport.ExceptionMessage);
                File.Delete(reportPath);
            }
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
            {
                var exception = args.ExceptionObject as Exception;
                var report = new ErrorReport
                {
                    Id = Guid.NewGuid().ToString(),
                    AppErrorTime = DateTimeOffset.UtcNow,
                    StackTrace = exception?.ToString(),
                    ExceptionType = exception?.GetType().FullName,
                    ExceptionMessage = exception?.Message
                };
                File.WriteAllText(reportPath, JsonConvert.SerializeObject(report));
            };
        }

        public static Task<bool> HasCrashedInLastSessionAsync()
        {
            return Task.FromResult(lastSessionReport != null);
        }

        public static Task<ErrorReport> GetLastSessionCrashReportAsync()
        {
            return Task.FromResult(lastSessionReport);
        }

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            if (!AppCenter.IsStarted(typeof(Crashes)))
                return;
            var values = properties == null ? string.Empty : string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            AppCenter.Log($"error {exception?.GetType().FullName}: {exception?.Message} {values}".TrimEnd());
        }
    }
}
