/*
 * Abstract base shared by native Apptentive analytics providers that implements
 * IApptentiveAnalyticsProvider. The constructor keeps the IFeatureAvailability it is given.
 * TrackEvent, SetDefaultEventParameter and SetUserId form the common public surface, and each
 * platform subclass supplies the native work through the two abstract methods.
 */
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.AnalyticsService.Apptentive;

public abstract class
    ApptentiveAnalyticsProvider : IApptentiveAnalyticsProvider // Use for common stuff for native providers
{
    private readonly IFeatureAvailability _featureAvailability;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ApptentiveAnalyticsProvider(IFeatureAvailability featureAvailability)
    {
        _featureAvailability = featureAvailability;
    }

    private bool IsApptentiveEnabled
    {
        [MethodImpl(MethodImplOptions.NoInlining)] get;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TrackEvent(string eventKey, AnalyticsProperties properties = default)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDefaultEventParameter(string key, string value)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetUserId(string userId)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void TrackEventInternal(string eventName);

    /// <summary>
    /// Each concrete provider implements this to store one key and value pair of user data.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void SetUserDataInternal(string key, string value);
}
