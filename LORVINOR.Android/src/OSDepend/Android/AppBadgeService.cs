/*
 * Keeps an app icon badge count on Android 8.0 (API 26) and later, using BadgeNotificationHelper
 * and a repeating alarm that broadcasts to BadgeUpdateBroadcastReceiver. On older versions every
 * member returns without doing anything. Start schedules the alarm and Stop cancels it, then
 * resets the count to zero. Instance lazily creates one shared object under a lock, although the
 * public constructor still allows other instances.
 */
using Android.App;
using Android.Content;
using Android.OS;
using LORVINOR.Android.Notifications;
using LORVINOR.OSDepend.Android.Badge;
using LORVINOR.Utilities;
using System;

namespace LORVINOR.OSDepend.Android
{
    public class AppBadgeService : IAppBadgeService
    {
        private static AppBadgeService _instance;
        private static readonly object SyncRoot = new object();
        private readonly Context context;
        /// <summary>
        /// Holds the last count sent to the badge and starts at 0.
        /// </summary>
        private int badgeCount;

        public AppBadgeService()
        {
            context = Application.Context;

            // Notification channels exist only from Android O, so the channel is created only on
            // those versions.
            if (IsAppBadgeSupported)
            {
                BadgeNotificationHelper.CreateNotificationChannel(context);
            }
        }

        public static AppBadgeService Instance
        {
            get
            {
                lock (SyncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new AppBadgeService();
                    }
                    return _instance;
                }
            }
        }

        public int BadgeCount
        {
            set
            {
                // Unchanged values are skipped, so setting 0 on a fresh instance never calls
                // UpdateBadge.
                if (IsAppBadgeSupported && badgeCount != value)
                {
                    badgeCount = value;
                    BadgeNotificationHelper.UpdateBadge(context, badgeCount);
                }
            }
        }

        private bool IsAppBadgeSupported => Build.VERSION.SdkInt >= BuildVersionCodes.O;

        public void Start(double badgeUpdateInterval)
        {
            if (IsAppBadgeSupported)
            {
                SetupRepeatingBadgeNotification(badgeUpdateInterval);
            }
        }

        /// <summary>
        /// used for clear Badge count when app goes to background mode.
        /// </summary>
        public void Stop()
        {
            if (IsAppBadgeSupported)
            {
                StopRepeatingBadgeNotification();
            }
        }

        private void SetupRepeatingBadgeNotification(double interval)
        {
            var alarmIntent = new Intent(context, typeof(BadgeUpdateBroadcastReceiver));
            // Start and Stop build the same intent with request code 0. Because of this, the
            // PendingIntent here matches the scheduled one, and Cancel removes it.
            var pendingIntent = PendingIntent.GetBroadcast(context, 0, alarmIntent, PendingIntentFlags.UpdateCurrent);

            var alarmManager = AlarmManager.FromContext(context);

            // The first broadcast fires now and then every interval hours, waking the device if
            // needed. For example, an interval of 0.5 gives 1,800,000 ms.
            alarmManager.SetRepeating(AlarmType.ElapsedRealtimeWakeup, SystemClock.ElapsedRealtime(), (long)TimeSpan.FromHours(interval).TotalMilliseconds, pendingIntent);
        }

        private void StopRepeatingBadgeNotification()
        {
            var alarmIntent = new Intent(context, typeof(BadgeUpdateBroadcastReceiver));
            var pendingIntent = PendingIntent.GetBroadcast(context, 0, alarmIntent, PendingIntentFlags.UpdateCurrent);

            var alarmManager = AlarmManager.FromContext(context);
            alarmManager.Cancel(pendingIntent);
            // This goes through the setter, so UpdateBadge is only called if the count was not
            // already 0.
            BadgeCount = 0;
        }
    }
}
