/*
 * Extends IAnalytics with tracking an event by string key, with properties optional and null by
 * default.
 */
namespace LORVINOR.Core.AnalyticsService
{
    public interface IAnalyticsProvider : IAnalytics
    {
        void TrackEvent(string eventKey, AnalyticsProperties properties = null);
    }
}
