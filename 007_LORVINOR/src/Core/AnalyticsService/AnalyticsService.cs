using LORVINOR.Core.AnalyticsService.Firebase;
using LORVINOR.Core.Constants;
using LORVINOR.Core.Services;
using LORVINOR.Core.Services.Configuration;
using LORVINOR.Core.Services.GeneralEligibility;
using LORVINOR.Core.Services.MarketingCloud;
using LORVINOR.Core.Services.MarketingCloud.ResponseModels;
using LORVINOR.Core.Services.Response;
using LORVINOR.Models.Analytics;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System.Runtime.CompilerServices;
using LORVINOR.Core.Interfaces.API;

namespace LORVINOR.Core.AnalyticsService;

/// <summary>
/// Sends analytics to every registered provider; null providers are skipped in every call except
/// AddProvider.
/// </summary>
public class AnalyticsService : IAnalyticsService, IAnalytics
{
    private readonly List<IAnalyticsProvider> _providers = [];

    /// <summary>
    /// Each provider gets the current feature flags when it is added, so flags that change later
    /// are not pushed again.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddProvider(IAnalyticsProvider provider)
    {
        _providers.Add(provider);
        foreach (var featureFlag in FeatureFlags.GetCurrentFeatureFlags())
        {
            // Example: a flag NewHome=True becomes the default parameter ff_NewHome with value
            // "True".
            provider.SetDefaultEventParameter($"ff_{featureFlag.Key}", $"{featureFlag.Value}");
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TrackEvent(AnalyticsEvent eventKey, AnalyticsProperties? properties = null)
    {
        // A provider that throws stops the loop, so later providers miss the event.
        _providers
            .Where(provider => provider != null)
            .ForEach(provider => provider.TrackEvent(eventKey, properties));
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
