using Android.App;
using Android.Content;
using AndroidX.Core.App;

namespace LORVINOR.OSDepend.Android.Badge
{
    /// <summary>
    /// On Android 8.0+ the launcher badge counts the notifications of a channel that shows badges, so the
    /// count is carried by one silent notification on that channel; a count of 0 removes it.
    /// </summary>
    public static class BadgeNotificationHelper
    {
        private const string ChannelId = "BadgeNotificationChannel";
        private const string ChannelName = "Badge";
        private const int BadgeNotificationId = 1001;

        public static void CreateNotificationChannel(Context context)
        {
            var manager = NotificationManager.FromContext(context);
            if (manager.GetNotificationChannel(ChannelId) != null)
            {
                return;
            }

            var channel = new NotificationChannel(ChannelId, ChannelName, NotificationImportance.Default);
            channel.SetShowBadge(true);
            channel.LockscreenVisibility = NotificationVisibility.Secret;
            manager.CreateNotificationChannel(channel);
        }

        public static void UpdateBadge(Context context, int badgeCount)
        {
            var manager = NotificationManager.FromContext(context);
            if (badgeCount <= 0)
            {
                manager.Cancel(ChannelId, BadgeNotificationId);
                return;
            }

            CreateNotificationChannel(context);
            var notification = new NotificationCompat.Builder(context, ChannelId)
                .SetSmallIcon(Resource.Drawable.push_icon)
                .SetNumber(badgeCount)
                .Build();
            manager.Notify(ChannelId, BadgeNotificationId, notification);
        }
    }
}
