/*
 * Analytics hooks: track a named event with string properties, set the user id, and switch
 * performance monitoring on or off.
 */
using System.Collections.Generic;

namespace LORVINOR.OSDepend
{
    public interface IFirebaseAnalytics
    {
        void TrackEvent(string eventName, Dictionary<string, string> properties);

        void SetUserId(string userId);

        bool EnableFirebasePerformanceMonitoring { get; set; }
    }
}
