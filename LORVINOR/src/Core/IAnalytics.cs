/*
 * Declares the analytics contract: tracking of events, screens, exceptions, link intents and
 * Marketing Cloud messages, setting the user id and membership data, and starting App Center.
 */
namespace LORVINOR.Core
{
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System;
using System.Collections.Generic;

public interface IAnalytics
{
void TrackEvent(string eventKey, AnalyticsProperties properties = null);
void InitializeAppCenter ();
void TrackScreen(string trackingId, AnalyticsProperties dict);
void SetUserId(string userId);
void TrackLinkIntent(LinkIntent intent, Analytics.LinkAction action);
void TrackMarketingCloudError(string errorMessage);
void TrackAnalyticsNotificationOpened(IDictionary<string, object> pushData);
void TrackMarketingCloudInApp(string messageTitle);
void UpdateUserMembershipData(BffMembership membership);
void TrackException(Exception exception);
}
}
