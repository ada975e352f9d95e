using System;
using IFirebaseService = LORVINOR.Core.AnalyticsService.Firebase.IFirebaseAnalyticsProvider;
using IApptentiveService = LORVINOR.Core.AnalyticsService.Apptentive.IApptentiveAnalyticsProvider;

namespace LORVINOR.Core
{
    /// <summary>
    /// An object holding information about an analytics event to be tracked
    /// </summary>
    public record AnalyticsEvent(string Name, Type[] ProvidersToTrack);

    /// <summary>
    /// Firebase event
    /// </summary>
    public record FirebaseAnalyticsEvent(string Name) : AnalyticsEvent(Name, [typeof(IFirebaseService)]);

    /// <summary>
    /// Apptentive event
    /// </summary>
    public record ApptentiveAnalyticsEvent(string Name) : AnalyticsEvent(Name, [typeof(IApptentiveService)]);
}
