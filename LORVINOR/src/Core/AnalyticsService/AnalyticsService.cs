/*
 * Sends each analytics call to every registered provider. AddProvider appends a provider and at
 * once gives it each current feature flag as a default event parameter. TrackEvent sends an event
 * only to providers that are instances of one of the types in the event's ProvidersToTrack.
 * SetDefaultEventParameter and SetUserId go to every non-null provider. Calls reach providers in
 * the order the providers were added.
 */
using System.Collections.Generic;
using System.Linq;
using LORVINOR.Core.AnalyticsService.Firebase;
using LORVINOR.Core.Extensions;
using static LORVINOR.Core.Constants;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.AnalyticsService;

public class AnalyticsService : IAnalyticsService, IAnalytics
{
    private readonly List<IAnalyticsProvider> _providers = [];

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddProvider(IAnalyticsProvider provider)
    {
        _providers.Add(provider);
        // Flags are pushed only when a provider is added, so this method does not pass on flag
        // values that change later.
        foreach (var featureFlag in FeatureFlags.GetCurrentFeatureFlags())
        {
            // The flag key gets the prefix "ff_", and interpolation turns the value into a string.
            // A flag keyed "Dark" becomes the parameter "ff_Dark".
            provider.SetDefaultEventParameter($"ff_{featureFlag.Key}", $"{featureFlag.Value}");
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool RemoveProvider(IAnalyticsProvider provider) =>
        _providers.Remove(provider);

    /// <summary>
    /// Returns the first registered provider assignable to T, in the order they were added, or
    /// default (null) when none matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public T Get<T>() where T : IAnalyticsProvider =>
        _providers.OfType<T>().FirstOrDefault();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TrackEvent(AnalyticsEvent eventKey, AnalyticsProperties? properties = null)
    {
        // A provider that throws stops the loop, so later providers miss the event.
        // Only the providers of the types the event names get it.
        _providers
            .Where(provider => provider != null && eventKey.ProvidersToTrack.Any(type => type.IsInstanceOfType(provider)))
            .ForEach(provider => provider.TrackEvent(eventKey.Name, properties));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDefaultEventParameter(string key, string value)
    {
        _providers
            .Where(provider => provider != null)
            .ForEach(provider => provider.SetDefaultEventParameter(key, value));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetUserId(string userId)
    {
        _providers
            .Where(provider => provider != null)
            .ForEach(provider => provider.SetUserId(userId));
    }
}
