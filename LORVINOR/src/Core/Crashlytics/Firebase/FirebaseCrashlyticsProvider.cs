/*
 * Abstract base for the platform Firebase crash reporters. Each public call does nothing when
 * Firebase or Crashlytics is disabled in IAppConfiguration. Otherwise it calls a subclass
 * Platform* method. TrackException reports through PlatformTrackError's default isFatal of false,
 * while TrackError lets the caller mark the error as fatal. Exceptions thrown by the platform
 * methods are not caught in this class.
 */
using System;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Crashlytics.Firebase;

public abstract class FirebaseCrashlyticsProvider : IFirebaseCrashlyticsProvider, ICrashlyticsProvider, ICrashlytics
{
    private IAppConfiguration appConfiguration;

    protected FirebaseCrashlyticsProvider(IAppConfiguration appConfiguration)
    {
        this.appConfiguration = appConfiguration;
    }

    /// <summary>
    /// Read on every call, so changes to either configuration flag take effect at once.
    /// </summary>
    private bool IsDisabled
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => !appConfiguration.FirebaseEnabled || !appConfiguration.CrashlyticsEnabled;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TrackException(Exception ex)
    {
        if (IsDisabled)
        {
            return;
        }

        PlatformTrackError(ex);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetUserId(string userId)
    {
        if (IsDisabled)
        {
            return;
        }

        PlatformSetUserId(userId);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TrackError(Exception ex, bool isFatal = false)
    {
        if (IsDisabled)
        {
            return;
        }

        PlatformTrackError(ex, isFatal);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void PlatformSetUserId(string userId);

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void PlatformTrackError(Exception ex, bool isFatal = false);
}
