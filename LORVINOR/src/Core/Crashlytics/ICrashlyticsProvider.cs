namespace LORVINOR.Core.Crashlytics
{
    /// <summary>
    /// A single crash reporting back end that CrashlyticsService forwards to.
    /// </summary>
    public interface ICrashlyticsProvider : ICrashlytics
    {
    }
}
