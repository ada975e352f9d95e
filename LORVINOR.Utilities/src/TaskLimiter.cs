using LORVINOR.Core.Extensions;
using System;
using System.Diagnostics;

namespace LORVINOR.Utilities
{
    /// <summary>
    /// A utility class that prevents a blocked of code from running if it has already
    /// run within a given timeframe.
    /// </summary>
    public static class TaskLimiter
    {
        #region PRIVATE_DATA

        /// <summary>
        /// One lock for all keys, so the read, the check and the write request for a key happen as
        /// one step.
        /// </summary>
        private static object lockObject = new object();

        #endregion

        #region PUBLIC_METHODS

        /// <summary>
        /// Checks if an event specified by the key has occurred within a time frame. Call this to see if a
        /// performance or rate limit throttling should be applied.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="timeframe"></param>
        /// <param name="setExecutedTimestamp"></param>
        /// <returns></returns>
        public static bool CheckIfNotExecutedWithinTimeframe(string key, TimeSpan timeframe, bool setExecutedTimestamp = false)
        {
            lock (lockObject)
            {
                // Entries are stored as "TaskLimiter." + key, so "sync" becomes
                // "TaskLimiter.sync". SetExecutedToCurrentTime uses the same prefix.
                key = $"TaskLimiter.{key}";

                var lastTimestamp = KVPStore.GetValue<DateTime>(key);

                // Note: If GetValue<DateTime> doesn't yield a value, this does not crash. Instead, it yields
                // the base/default date of 12/31/1600

                if (lastTimestamp != default(DateTime) && DateTime.UtcNow.Subtract(lastTimestamp) <= timeframe)
                {
                    // Period has not expired yet
                    Logger.Current.Trace("'{0}' rejected by TaskLimiter.", key);
                    // Both sides are UTC. With a 5 minute timeframe, a last run 3 minutes ago is
                    // rejected, 6 minutes ago is approved, and exactly 5 minutes is rejected.
                    return false;
                }

                Logger.Current.Trace("'{0}' approved by TaskLimiter.", key);

                // No sync & wait for speed
                if (setExecutedTimestamp) KVPStore.SetValueAsync(key, DateTime.UtcNow).DoNotAwait();

                // Approval records a run only when setExecutedTimestamp is true. Otherwise the
                // caller must call SetExecutedToCurrentTime itself.
                return true;
            }
        }

        /// <summary>
        /// This sets the current date and time to the expiration lookup for the key
        /// </summary>
        /// <param name="key"></param>
        public static void SetExecutedToCurrentTime(string key)
        {
            lock (lockObject)
            {
                key = $"TaskLimiter.{key}";
                Logger.Current.Trace("'{0}' set by TaskLimiter.", key);
                KVPStore.SetValueAsync(key, DateTime.UtcNow).DoNotAwait();
            }
        }

        #endregion
    }
}
