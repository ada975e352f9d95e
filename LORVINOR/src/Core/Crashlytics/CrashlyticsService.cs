/*
 * Sends crash reporting calls to each registered non-null provider, in the order the providers
 * were added. Providers are added and removed by reference, and Get returns the first one of a
 * given type, or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using LORVINOR.Core.Extensions;
using LORVINOR.Core.Crashlytics.Firebase;

namespace LORVINOR.Core.Crashlytics;

public class CrashlyticsService : ICrashlyticsService, ICrashlytics
{
    private readonly List<ICrashlyticsProvider> _providers = [];

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TrackException(Exception ex)
    {
        // The same exception instance goes to every provider unchanged.
        _providers.Where(x => x != null).ForEach(x => x.TrackException(ex));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetUserId(string userId)
    {
        _providers.Where(x => x != null).ForEach(x => x.SetUserId(userId));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddProvider(ICrashlyticsProvider provider) =>
        _providers.Add(provider);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool RemoveProvider(ICrashlyticsProvider provider) =>
        _providers.Remove(provider);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public T Get<T>() where T : ICrashlyticsProvider =>
        _providers.OfType<T>().FirstOrDefault();
}
