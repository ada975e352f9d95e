/*
 * Builds AnalyticsProperties for particular app events and sends them through
 * IAnalyticsService.TrackEvent. The events are GA commands, errors, link intents, notification
 * opens, marketing cloud in-app messages and upgrades. Other helpers set default event parameters.
 * The membership and reset helpers skip the service and call the Firebase provider they get from
 * PFDependencies. The GA, marketing cloud and membership wrappers catch every exception and log it
 * through TrackingLogger, so an analytics failure never reaches their caller. The remaining
 * helpers let exceptions propagate.
 */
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

public static class AnalyticsServiceExtensions
{
    /// <summary>
    /// eventKey and the screen arguments only build the payload. The payload is then always tracked
    /// as the single GA_EVENT event.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TrackGACommandEvent(this IAnalyticsService analyticsService,
        AnalyticsEvent eventKey, 
        string trackingScreenName, 
        string? clickText = null, 
        AnalyticsProperties? properties = null, 
        AnalyticsProperties? trackingScreenProperties = null)
    {
        try
        {
            var gaEvent = GaEventData.GetGaCommandEvent(eventKey,
                trackingScreenName,
                clickText,
                properties,
                trackingScreenProperties);
            analyticsService.TrackEvent(AnalyticsEvent.GA_EVENT, gaEvent);
        }
        catch (Exception e)
        {
            // Any exception from building the payload or from tracking ends up here and is
            // swallowed after logging.
            TrackingLogger.Error(LoggerConstants.ANALYTICS_GA_EVENT_ERROR, eventKey.ToString(), e);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TrackScreen(this IAnalyticsService analyticsService, string screenName, string screenClass,
        string screenCategory, AnalyticsProperties properties)
    {
        // screenName must map to an AnalyticsEvent. Otherwise the nullable result has no value and
        // .Value throws InvalidOperationException.
        analyticsService.TrackEvent(screenName.ToAnalyticsEventEnum()!.Value, properties);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TrackErrorEvent(this IAnalyticsService analyticsService, Exception e, string errorName, AnalyticsProperties? properties = null)
    {
        // Throws on a null exception before any property lookup, so the extension getters below
        // never see null.
        if (e == null)
        {
            throw new InvalidOperationException("No exception was passed to use for analytics");
        }
        
        // If the exception has an auth operation type, the ERROR_OPERATION value gets the prefix
        // "Auth". For a client operation "Login" that gives "AuthLogin", and without an auth type
        // it is just "Login", because a null in interpolation becomes empty.
        var authOperationType = e.GetAuthOperationType();

        // The $"{...}" wrappers turn null results into empty strings. The caller's properties are
        // merged last, after all the built ones.
        var eventProperties = new AnalyticsProperties()
            .Put(AnalyticsProperty.ERROR_NAME, errorName)
            .Put(AnalyticsProperty.ERROR_MESSAGE, e.GetDebugMessage())
            .Put(AnalyticsProperty.ERROR_VERSION, $"{DeviceInformation.AppVersion}")
            .Put(AnalyticsProperty.ERROR_URL, $"{e.GetUrl()}")
            .Put(AnalyticsProperty.ERROR_REQUEST_ID, e.GetRequestId())
            .Put(AnalyticsProperty.ERROR_PATH, $"{e.GetPath()}")
            .Put(AnalyticsProperty.ERROR_METHOD, $"{e.GetHttpMethod()}")
            .Put(AnalyticsProperty.ERROR_OPERATION, $"{(authOperationType == null ? null : "Auth")}{e.GetClientOperation()}")
            .Put(AnalyticsProperty.AUTH_OPERATION, $"{authOperationType}")
            .Put(AnalyticsProperty.ERROR_SERVICE_NAME, $"{e.GetServiceName()}")
            .Put(AnalyticsProperty.ERROR_OPERATION_ID, $"{e.GetOperationId()}")
            .Put(AnalyticsProperty.ERROR_EXCEPTION_NAME, $"{e.GetOriginalExceptionType().Name}")
            .Put(AnalyticsProperty.ERROR_STATUS_CODE, $"{e.GetPartnerStatusCode()}")
            .Put(properties);

        analyticsService.TrackEvent(AnalyticsEvent.ERROR, eventProperties);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TrackLinkIntent(this IAnalyticsService analyticsService, LinkIntent intent, AnalyticsLinkAction action)
    {
        // Both the intent and the action are recorded by their enum names.
        var properties = new AnalyticsProperties()
            .Put(AnalyticsProperty.LINK_INTENT, intent.ToString())
            .Put(AnalyticsProperty.LINK_ACTION, action.ToString());
        analyticsService.TrackEvent(AnalyticsEvent.LINK_INTENT, properties);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TrackAnalyticsNotificationOpened(this IAnalyticsService analyticsService, IDictionary<string, object> pushData)
    {
        // Copies up to four known push keys under new property names. A key missing from pushData
        // is left out rather than stored as null.
        var properties = new Dictionary<string, object>();
        if (pushData.TryGetValue("Sound", out var sound))
        {
            properties["sound"] = sound;
        }

        if (pushData.TryGetValue("SendText", out var sendText))
        {
            properties["sent_text"] = sendText;
        }

        if (pushData.TryGetValue("MessageID", out var marketingCloudPayload))
        {
            properties["marketing_cloud_payload"] = marketingCloudPayload;
        }

        if (pushData.TryGetValue("url", out var appLink))
        {
            properties["app_link"] = appLink;
        }

        // When "url" is missing, TryGetValue leaves appLink null, so actionable is true only when
        // a non-null url value is present.
        properties["actionable"] = appLink != null;

        analyticsService.TrackEvent(AnalyticsEvent.NOTIFICATION_OPENED, AnalyticsProperties.From(properties));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TrackMarketingCloudInApp(this IAnalyticsService analyticsService, string messageTitle)
    {
        try
        {
            // The properties come from IMarketingCloudService built from the title. Any failure
            // there or in tracking is logged and swallowed.
            analyticsService.TrackAnalyticsEventWithMessage(AnalyticsEvent.MARKETING_CLOUD_IN_APP, messageTitle);
        }
        catch (Exception e)
        {
            TrackingLogger.Error(e, LoggerConstants.ANALYTICS_EVENT, AnalyticsEvent.MARKETING_CLOUD_IN_APP);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TrackMarketingCloudInAppLink(this IAnalyticsService analyticsService, string link)
    {
        try
        {
            // Same path as the in-app title, but the link is the message used to build the
            // properties.
            analyticsService.TrackAnalyticsEventWithMessage(AnalyticsEvent.MARKETING_CLOUD_IN_APP_LINK, link);
        }
        catch (Exception e)
        {
            TrackingLogger.Error(e, LoggerConstants.ANALYTICS_EVENT, AnalyticsEvent.MARKETING_CLOUD_IN_APP_LINK);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddFeatureFlagsAsDefaultProperties(this IAnalyticsService analyticsService, Dictionary<string, string> properties)
    {
        // Pairs with a null value are skipped. Keys are used as given, with no "ff_" prefix,
        // unlike AddProvider.
        foreach (var e in properties)
        {
            if (e.Value != null)
            {
                analyticsService.SetDefaultEventParameter(e.Key, e.Value);
            }
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetAppCountryCode(this IAnalyticsService analyticsService, string? appCountryCode)
    {
        // A null country code is sent as an empty string, so the parameter is always set.
        analyticsService.SetDefaultEventParameter(AnalyticsProperty.APP_COUNTRY_CODE, appCountryCode ?? "");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClearGAData(this IAnalyticsService analyticsService) =>
        PFDependencies.Get<IFirebaseAnalyticsProvider>()?.ResetAnalyticsData();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TryUpdateUserMembershipData(this IAnalyticsService analyticsService, BffUserDetails userDetails)
    {
        try
        {
            // Any exception from the membership update, including null user details, is logged
            // here instead of reaching the caller.
            analyticsService.UpdateUserMembershipData(userDetails);
        }
        catch (Exception e)
        {
            TrackingLogger.Error(e, LoggerConstants.ANALYTICS_USERMEMBERSHIP_SENDGAUSER_ERROR);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TrackSuccessUpgrade(this IAnalyticsService analyticsService, string fromPlan, string offerID, string planName)
    {
        // The target plan gets the prefix "plus_upgrade_", so planName "annual" is recorded as
        // "plus_upgrade_annual".
        var properties = new AnalyticsProperties()
            .Put(AnalyticsProperty.SUCCESS_UPGRADE_FROM_PLAN, $"{fromPlan}")
            .Put(AnalyticsProperty.SUCCESS_UPGRADE_TO_OFFER_ID, $"{offerID}")
            .Put(AnalyticsProperty.SUCCESS_UPGRADE_TO_PLAN, $"plus_upgrade_{planName}");
        
        analyticsService.TrackEvent(AnalyticsEvent.SUCCESS, properties);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void UpdateUserMembershipData(this IAnalyticsService analyticsService, BffUserDetails userDetails)
    {
        var analyticsProvider = PFDependencies.Get<IFirebaseAnalyticsProvider>();
        var userManager = PFDependencies.Get<IUserManager>();
        // Needs userDetails.AccountDetails and its CountryCode to be non-null. The ! operators do
        // not check this, so a null throws, which the Try wrapper then catches.
        var countryData = UserCountryData.Build(SupportedCountry.FromString(userDetails.AccountDetails!.CountryCode!));
        analyticsProvider?.UpdateCountryData(countryData);
        // The ?? binds before ?:, so each test is (flag ?? false). The priority is Plus, then
        // Membership, then Basic, and a null user or no access gives an empty string.
        var planFeature = userManager.BffUserDetails?.HasPlusAccess ?? false ? "Plus_Access" :
            userManager.BffUserDetails?.HasMembershipAccess ?? false ? "PP_Access" :
            userManager.BffUserDetails?.HasBasicAccess ?? false ? "Basic_Access" : "";
        var userMembershipData = UserMembershipData.Build(userDetails.UserSubscriptionDetails, planFeature);
        analyticsProvider?.UpdateUserMembershipData(userMembershipData);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void TrackAnalyticsEventWithMessage(this IAnalyticsService analyticsService, AnalyticsEvent eventKey,
        string message)
    {
        // The event properties are built entirely by the marketing cloud service from the message
        // text.
        var properties = PFDependencies.Get<IMarketingCloudService>().BuildAnalyticsProperties(message);
        analyticsService.TrackEvent(eventKey, properties);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void SetDefaultProperties(this IAnalyticsService analyticsService)
    {
        // Booleans are stored as their string form, as every default parameter value is a string.
        analyticsService.SetDefaultEventParameter(AnalyticsProperty.IS_AUTH_USER, $"{PFDependencies.Get<IUserManager>().IsAuthenticated}");
        analyticsService.SetDefaultEventParameter(AnalyticsProperty.ONBOARDING_ONGOING, $"{PFDependencies.Get<IOnboardingManager>().IsOnboardingOngoing}");
    }
}
