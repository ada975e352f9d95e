/*
 * Analytics contract that tracks events keyed by AnalyticsEvent and manages IAnalyticsProvider
 * instances: it adds them, removes them with a success flag, and fetches one by type.
 */
namespace LORVINOR.Core.AnalyticsService
{
    public interface IAnalyticsService : IAnalytics
    {
        void TrackEvent(AnalyticsEvent eventKey, AnalyticsProperties properties = null);

        void AddProvider(IAnalyticsProvider provider);

        bool RemoveProvider(IAnalyticsProvider provider);

        T Get<T>() where T : IAnalyticsProvider;
    }
}
