using LORVINOR.Core;
using LORVINOR.Core.AnalyticsService;

namespace LORVINOR.Forms
{
    public static class AnalyticsServicePageExtensions
    {
        /// <summary>
        /// Records a screen view: an event named after the screen, with the screen name as its property.
        /// </summary>
        public static void TrackPage(this IAnalyticsService analyticsService, string screenName)
        {
            var properties = new AnalyticsProperties();
            properties.AddOrUpdate(Analytics.PropertyKeys.ScreenName, screenName);
            analyticsService.TrackEvent(new FirebaseAnalyticsEvent(screenName), properties);
        }
    }
}
