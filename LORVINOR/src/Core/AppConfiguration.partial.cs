using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Essentials;

namespace LORVINOR.Core
{
    /// <summary>
    /// Current app config.
    /// </summary>
    public partial class AppConfiguration
    {
        /// <summary>
        /// Stores the time and build string of the last successful remote fetch.
        /// </summary>
        public static async Task TrackRemoteFetchSuccess()
        {
            // The timestamp is written before the build string; GetLatest compares only the build
            // string when picking the fetch interval.
            await KVPStore.SetValueAsync(LastFetchTimestampKey, DateTime.UtcNow);
            await KVPStore.SetValueAsync(LastFetchBuildStringKey, AppInfo.BuildString);
        }

        /// <summary>
        /// Gets the UTC time of the last successful remote fetch, or null if there was none.
        /// </summary>
        public static DateTime? GetLastSuccessfulRemoteFetchUtcTimestamp()
        {
            // A missing key reads back as default(DateTime), which is treated as "never fetched".
            var timestamp = KVPStore.GetValue<DateTime>(LastFetchTimestampKey);
            if (timestamp == default(DateTime))
            {
                return null;
            }

            return timestamp;
        }

        /// <summary>
        /// Gets the build string recorded at the last successful remote fetch.
        /// </summary>
        public static string GetLastSuccessfulRemoteFetchBuildString()
        {
            return KVPStore.GetValue<string>(LastFetchBuildStringKey);
        }

        /// <summary>
        /// Remote config (AppConfiguration) fetch has completed
        /// </summary>
        public static event EventHandler RemoteConfigFetchCompleted;

        public static void SendRemoteConfigReceivedEvent() =>
            RemoteConfigFetchCompleted?.Invoke(Current, null);

        public static void SendRemoteConfigReceivedEvent(FetchState fetchState) =>
            RemoteConfigFetchCompleted?.Invoke(Current, new RemoteConfigReceivedEventEventArgs(fetchState));


        /// <summary>
        /// Gets the latest config. If an update task is currently running is returns that one instead.
        /// </summary>
        /// <remarks>
        /// NOTICE: 
        /// The minimum fetch interval is 300 seconds, which is overriden to 1 second when the
        /// build string changes. In debug mode it is 10 seconds.
        /// </remarks>
        /// <param name="onFetchCompleted">
        /// Callback to be invoked when task is completed whether successfully or not. Invokes the callback
        /// regardless of whether the task was started by this call or not.
        /// </param>
        public static void GetLatest(Action<IAppConfiguration, Exception> onFetchCompleted)
        {
            Task.Run(async () =>
            {
                // Fetch interval in seconds: 10 in debug builds and 300 otherwise, unless the
                // build check below lowers it.
                long minimumFetchIntervalInSeconds = DebugInfo.IsDebugBuild ? 10 : 300;

                var lastFetchBuildString = GetLastSuccessfulRemoteFetchBuildString();
                // With a new build or no recorded build, the interval drops to 1 second so a fresh
                // install or upgrade fetches almost at once.
                if (string.IsNullOrWhiteSpace(lastFetchBuildString) || !AppInfo.BuildString.Equals(lastFetchBuildString))
                {
                    minimumFetchIntervalInSeconds = 1;
                }

                Dependencies.RemoteConfiguration.UpdateUserProperties(AppInfo.BuildString);

                // A running FetchConfigTask is shared; once it has completed, a later call starts a
                // new fetch.
                if (FetchConfigTask == null || FetchConfigTask.IsCompleted)
                {
                    FetchConfigTask = Dependencies.RemoteConfiguration.FetchAsync(minimumFetchIntervalInSeconds);
                }

                if (await FetchConfigTask)
                {
                    // The config is rebuilt and replaced only on success; on failure the previous
                    // Current stays in use.
                    current = CalculateConfigFromLocalDefaultsPlusRemoteConfig();
                    await TrackRemoteFetchSuccess();
                    // The callback runs before the event is raised, and the success timestamp is
                    // stored before either of them.
                    onFetchCompleted?.Invoke(Current, null);
                    SendRemoteConfigReceivedEvent();

                    // perf monitor
                    if (Dependencies.FeatureAvailability.EnableFirebasePerformance.IsAvailable != Dependencies.FirebaseAnalytics.EnableFirebasePerformanceMonitoring)
                    {
                        Dependencies.FirebaseAnalytics.EnableFirebasePerformanceMonitoring =
                            Dependencies.FeatureAvailability.EnableFirebasePerformance.IsAvailable;
                    }
                }
                else
                {
                    onFetchCompleted?.Invoke(null, new Exception("Something went wrong while fetching the remote config."));
                }
            });
        }
    }
}
