/*
 * On any broadcast it receives, refreshes the Salesforce inbox through the shared service instance
 * and sets the app icon badge to the unread message count that the refresh returns.
 */
namespace LORVINOR.Android.Notifications
{
    using global::Android.App;
    using global::Android.Content;
    using OSDepend.Android.Badge;
    using OSDepend.Android.Salesforce;
    using OSDepend.Salesforce;

    [BroadcastReceiver]
    public class BadgeUpdateBroadcastReceiver : BroadcastReceiver
    {
        public override async void OnReceive(Context context, Intent intent)
        {
            var result = await SalesforceService.Instance.RequestSdkAndRefreshInboxAsync();
            BadgeNotificationHelper.UpdateBadge(context, result.UnreadMessageCount);
        }
    }
}
