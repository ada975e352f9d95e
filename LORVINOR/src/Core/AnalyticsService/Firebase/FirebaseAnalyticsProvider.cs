/*
 * Abstract base for the platform Firebase analytics providers. Each public call first checks that
 * both Firebase and analytics are enabled in IAppConfiguration and returns quietly if not. It then
 * runs a subclass Platform* method inside SafeCall, which writes any exception to debug output
 * instead of throwing. TrackEvent can first add auth and onboarding state, then cleans the
 * properties against key-length, value-length and count limits before passing them to
 * PlatformTrackEvent. Subclasses supply the platform hooks, the app instance id, the performance
 * monitoring switch and the screen view event name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using static LORVINOR.Core.Constants;
using System.Diagnostics;

namespace LORVINOR.Core.AnalyticsService.Firebase;

public abstract class FirebaseAnalyticsProvider : IFirebaseAnalyticsProvider, IAnalyticsProvider, IAnalytics
{
    private IAppConfiguration appConfiguration;
    private IUserManager userManager;
    private ILocalizationResourceManager localizationResourceManager;
    /// <summary>
    /// The checks below use &gt;=, so a key of 40 characters is already rejected and accepted keys
    /// have at most 39.
    /// </summary>
    public const int MaxKeyLength = 40;
    /// <summary>
    /// Values also use &gt;=, so accepted values have at most 499 characters.
    /// </summary>
    public const int MaxValueLength = 500;
    /// <summary>
    /// Used as both the trigger and the number of entries kept by the count cap.
    /// </summary>
    private const int MaxEventPropertyCount = 100;

    protected FirebaseAnalyticsProvider(IAppConfiguration appConfiguration,
        IUserManager userManager,
        ILocalizationResourceManager localizationResourceManager)
    {
        this.appConfiguration = appConfiguration;
        this.userManager = userManager;
        this.localizationResourceManager = localizationResourceManager;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public abstract Task<string> GetAppInstanceId();

    public abstract bool EnableFirebasePerformanceMonitoring { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    /// <summary>
    /// Read on every call, so a configuration change takes effect on the next call without
    /// rebuilding the provider.
    /// </summary>
    private bool FirebaseDisabled
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => !appConfiguration.FirebaseEnabled || !appConfiguration.AnalyticsEnabled;
    }

    public abstract string ScreenViewEventName { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TrackEvent(string eventKey, AnalyticsProperties? properties = null)
    {
        // The short overload always adds the common auth and onboarding properties.
        TrackEvent(eventKey, true, properties);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TrackEvent(string eventKey, bool appendCommonProperties, AnalyticsProperties? properties = null)
    {
        if (FirebaseDisabled)
        {
            return;
        }
        
        SafeCall(() =>
        {
            if (appendCommonProperties)
            {
                // Creates a collection when the caller passed none. Otherwise the caller's own
                // instance is changed by the Puts and by the cleaning below.
                properties ??= [];
                properties.Put(AnalyticsProperty.IS_AUTH_USER, $"{userManager.IsAuthenticated}");
                properties.Put(AnalyticsProperty.ONBOARDING_ONGOING, $"{PFDependencies.Get<IOnboardingManager>().IsOnboardingOngoing}");
            }

            // This inner try logs failures with the event name through TrackingLogger. SafeCall
            // then only sees errors from the common-property step.
            try
            {
                SanitizeProperties(properties, eventKey);
                PlatformTrackEvent(eventKey, properties);
            }
            catch (Exception e)
            {
                TrackingLogger.Error(e, LoggerConstants.ANALYTICS_FIREBASE_EVENT_ERROR, eventKey);
            }
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDefaultEventParameters(Dictionary<string, string> properties)
    {
        if (FirebaseDisabled)
        {
            return;
        }

        SafeCall(() =>
        {
            PlatformSetDefaultEventParameters(properties);
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetAnalyticsData()
    {
        if (FirebaseDisabled)
        {
            return;
        }

        SafeCall(() =>
        {
            PlatformResetAnalyticsData();
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDefaultEventParameter(string key, string value)
    {
        if (FirebaseDisabled)
        {
            return;
        }

        SafeCall(() =>
        {
            PlatformSetDefaultEventParameter(key, value);
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetUserId(string userId)
    {
        if (FirebaseDisabled)
        {
            return;
        }

        SafeCall(() =>
        {
            PlatformSetUserId(userId);
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetUserProperty(string key, string value)
    {
        if (FirebaseDisabled)
        {
            return;
        }

        SafeCall(() =>
        {
            PlatformSetUserProperty(key, value);
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SafeCall(Action action)
    {
        try
        {
            action();
        }
        catch (Exception ex)
        {
            Debug.WriteLine($"Firebase platform exception : {ex.Message}");
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SanitizeProperties(AnalyticsProperties? properties, string eventName)
    {
        if (properties is null)
        {
            return;
        }

        // A value is rejected if it is null, empty or 500 or more characters long. Only the length
        // case is logged.
        bool HasValidValue(string key, string? value)
        {
            if (value is null || string.IsNullOrEmpty(value.ToString()))
            {
                return false;
            }

            if (value.ToString().Length >= MaxValueLength)
            {
                TrackingLogger.Debug(LoggerConstants.ANALYTICS_EVENT_VALUE_LENGTH_INVALID, eventName, key);
                return false;
            }
            
            return true;
        }

        // A key is rejected if it is empty or 40 or more characters long. Each case gets its own
        // debug log.
        bool HasValidKey(string key)
        {
            if (key.Length == 0)
            {
                TrackingLogger.Debug(LoggerConstants.ANALYTICS_EVENT_PROPERTY_INVALID, eventName);
                return false;
            }

            if (key.Length >= MaxKeyLength)
            {
                TrackingLogger.Debug(LoggerConstants.ANALYTICS_EVENT_KEY_LENGTH_INVALID, eventName, key);
                return false;
            }

            return true;
        }

        // The first pass removes every entry with a bad key or value. ToList takes a snapshot so
        // the collection is not changed while it is being enumerated.
        foreach (var entry in properties.Where(e => !(HasValidKey(e.Key) && HasValidValue(e.Key, e.Value))).ToList())
        {
            properties.Remove(entry.Key);
        }

        // Keeps letters, digits and underscores and cuts the result to 40 characters, so
        // "screen-name" becomes "screenname".
        static string GetTrimmedAlphaNumericKey(string key)
        {
            var alphaNumericKey = string.Concat(key.Where(c => char.IsLetterOrDigit(c) || c.Equals('_')));
            return alphaNumericKey.Length > MaxKeyLength ? alphaNumericKey[..MaxKeyLength] : alphaNumericKey;
        }

        // Cuts a value to 500 characters and removes line feeds.
        static string GetTrimmedAlphaNumericValue(string value)
        {
            var trimmedAlphaNumericValue = value[..(value.Length > MaxValueLength ? MaxValueLength : value.Length)];
            return trimmedAlphaNumericValue.Replace("\n", string.Empty);
        }

        // The second pass moves each key that is not alphanumeric to its cleaned form and keeps
        // the same value.
        foreach (var entry in properties.Where(e => !e.Key.IsAlphaNumeric()).ToList())
        {
            properties.Remove(entry.Key);
            properties.Put(GetTrimmedAlphaNumericKey(entry.Key), entry.Value);
        }
        
        // With 103 keys, GetRange(100, 3) removes the last three in key order. With exactly 100
        // keys the debug log is written but the range is empty and nothing is removed.
        if (properties.Keys.Count() >= MaxEventPropertyCount)
        {
            TrackingLogger.Debug(LoggerConstants.ANALYTICS_EVENT_MAX_COUNT_EXCEEDED, eventName);
            foreach (var key in properties.Keys.ToList().GetRange(MaxEventPropertyCount, properties.Keys.Count() - MaxEventPropertyCount))
            {
                properties.Remove(key);
            }
        }

        // The last pass puts back any entry whose value is empty or 500 or more characters, cut
        // down and without line feeds.
        foreach (var entry in properties.Where(e => !(!string.IsNullOrEmpty(e.Value) && e.Value.Length < MaxValueLength)).ToList())
        {
            properties.Remove(entry.Key);
            properties.Put(entry.Key, GetTrimmedAlphaNumericValue(entry.Value));
        }
    }

    /// <summary>
    /// The platform hooks are reached only after the enabled check and inside SafeCall.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void PlatformTrackEvent(string eventKey, AnalyticsProperties? properties);

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void PlatformSetUserId(string userId);

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void PlatformSetDefaultEventParameter(string key, string value);

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void PlatformSetUserProperty(string key, string value);

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void PlatformSetDefaultEventParameters(Dictionary<string, string>? properties);

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected abstract void PlatformResetAnalyticsData();
}
