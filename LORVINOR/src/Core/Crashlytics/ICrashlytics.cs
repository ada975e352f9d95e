/*
 * Base crash-reporting contract that reports an exception and sets the user id that reports carry.
 */
using System;

namespace LORVINOR.Core.Crashlytics
{
    public interface ICrashlytics
    {
        void TrackException(Exception ex);

        void SetUserId(string userId);
    }
}
