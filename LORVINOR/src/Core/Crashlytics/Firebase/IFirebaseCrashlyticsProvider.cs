/*
 * Crashlytics provider that also records an exception, treated as non-fatal unless isFatal is set.
 */
using System;

namespace LORVINOR.Core.Crashlytics.Firebase
{
    public interface IFirebaseCrashlyticsProvider : ICrashlyticsProvider
    {
        void TrackError(Exception ex, bool isFatal = false);
    }
}
