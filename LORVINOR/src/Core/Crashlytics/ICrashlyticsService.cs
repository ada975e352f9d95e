/*
 * Crash-reporting contract that manages ICrashlyticsProvider instances: it adds them, removes them
 * with a success flag, and fetches one by type.
 */
namespace LORVINOR.Core.Crashlytics
{
    public interface ICrashlyticsService : ICrashlytics
    {
        void AddProvider(ICrashlyticsProvider provider);

        bool RemoveProvider(ICrashlyticsProvider provider);

        T Get<T>() where T : ICrashlyticsProvider;
    }
}
