using LORVINOR.Core;

namespace LORVINOR.Forms.ExtensionMethods
{
    public static class AnalyticsExtensions
    {
        /// <summary>
        /// Reports a completed membership upgrade: the plan left, the offer taken and the plan
        /// reached.
        /// </summary>
        public static void TrackSuccessUpgrade(this IAnalytics analytics, string fromPlanName, string galdalinOfferId, string toPlanName)
        {
            analytics.TrackEvent(Analytics.EventKeys.UpgradeMembership, new AnalyticsProperties
            {
                [Analytics.PropertyKeys.FromPlanName] = fromPlanName ?? string.Empty,
                [Analytics.PropertyKeys.GaldalinOfferId] = galdalinOfferId ?? string.Empty,
                [Analytics.PropertyKeys.ToPlanName] = toPlanName ?? string.Empty
            });
        }
    }
}
