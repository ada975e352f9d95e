/*
 * Firebase analytics provider contract. Beyond IAnalyticsProvider, it adds reading the app
 * instance id, setting user properties and default event parameters, resetting analytics data and
 * switching performance monitoring on or off.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LORVINOR.Core.AnalyticsService.Firebase
{
    public interface IFirebaseAnalyticsProvider : IAnalyticsProvider
    {
        string ScreenViewEventName { get; }

        Task<string> GetAppInstanceId();

        void SetUserProperty(string key, string value);

        /// <summary>
        /// Overload of the base TrackEvent whose flag chooses whether common properties are
        /// appended to the event.
        /// </summary>
        void TrackEvent(string eventKey, bool appendCommonProperties, AnalyticsProperties properties = null);

        void SetDefaultEventParameters(Dictionary<string, string> properties);

        void ResetAnalyticsData();

        bool EnableFirebasePerformanceMonitoring { get; set; }
    }
}
