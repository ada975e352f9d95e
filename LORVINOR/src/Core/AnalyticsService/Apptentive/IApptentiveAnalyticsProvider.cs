namespace LORVINOR.Core.AnalyticsService.Apptentive
{
    /// <summary>
    /// The Apptentive analytics back end; ApptentiveAnalyticsProvider is the base of its platform
    /// providers.
    /// </summary>
    public interface IApptentiveAnalyticsProvider : IAnalyticsProvider
    {
    }
}
