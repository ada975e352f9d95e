/*
 * Base analytics contract that sets one default event parameter by key and sets the user id.
 */
namespace LORVINOR.Core.AnalyticsService
{
    public interface IAnalytics
    {
        void SetDefaultEventParameter(string key, string value);

        void SetUserId(string userId);
    }
}
