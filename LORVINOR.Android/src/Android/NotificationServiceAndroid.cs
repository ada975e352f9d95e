/*
 * Schedules, cancels and times local reminders on Android, checks notification permission and
 * turns off Firebase push. ScheduleNotification packs the reminder into WorkManager input data
 * under the WorkerKey strings. It then enqueues a delayed one-time NotificationWorker tagged with
 * the reminder's tag, and the worker posts the notification when the delay ends. The same tag keys
 * a static, locked dictionary of target times, written on schedule, removed on cancel and read by
 * GetScheduleNotificationTimeIn.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Acr.UserDialogs;
using AndroidX.Core.App;
using AndroidX.Work;
using Firebase.Iid;
using Firebase.Messaging;
using Java.Util.Concurrent;
using LORVINOR.Core;
using Plugin.CurrentActivity;
using Plugin.PushNotification;
using Xamarin.Essentials;

namespace LORVINOR.Android
{
    public class NotificationServiceAndroid : BaseNotificationService
    {
        /// <summary>
        /// These keys are the contract with NotificationWorker, which reads the input data by the
        /// same strings; both sides must change together.
        /// </summary>
        public static readonly string WorkerKeyNotificationID = "pf.mobile.notificationid";
        public static readonly string WorkerKeyNotificationTag = "pf.mobile.notificationtag";
        public static readonly string WorkerKeyTitle = "pf.mobile.notificationtitle";
        public static readonly string WorkerKeyBody = "pf.mobile.notificationbody";
        public static readonly string WorkerKeyNotificationType = "pf.mobile.notificationtype";
        public static readonly string WorkerKeyChannel = "pf.mobile.notificationchannel";

        /// <summary>
        /// WorkManager does not report when a job will run, so the times of the reminders scheduled
        /// here are kept by tag.
        /// </summary>
        private static readonly Dictionary<string, DateTime> scheduledTimesUTC = new Dictionary<string, DateTime>();

        /// <summary>
        /// The worker uses the name of this value as the notification channel ID.
        /// </summary>
        public enum NotificationType
        {
            Default,
            ClassScheduleReminder
        }

        /// <summary>
        /// Returns true only when notifications are already enabled. Otherwise, if asking is
        /// allowed, it offers to open the app's settings page and still returns false, since any
        /// change made there is not seen here.
        /// </summary>
        public override async Task<bool> GetPermission(bool askUser = true)
        {
            Context context = CrossCurrentActivity.Current.Activity;

            bool notificationsEnabled = NotificationManagerCompat.From(context).AreNotificationsEnabled();
            if (notificationsEnabled)
            {
                return true;
            }

            if (!askUser)
            {
                return false;
            }

            if (await UserDialogs.Instance.ConfirmAsync("You must go to your device's Settings in order to enable notifications.", "Allow Notifications", "Go to Settings", "Cancel"))
            {
                AppInfo.ShowSettingsUI();
            }

            return false;
        }

        public override void ScheduleNotification(DateTime notificationTimeUTC, double notificationId, string notificationTag, string title, string body, Action<Exception> completionHandler = null)
        {
            // A time that is not in the future schedules nothing, and the completion handler is
            // not called.
            if (DateTime.UtcNow < notificationTimeUTC)
            {
                // The long cast drops fractions: a time 90.7 seconds ahead gets a 90-second
                // initial delay.
                double timeDelay = notificationTimeUTC.Subtract(DateTime.UtcNow).TotalSeconds;
                AndroidX.Work.Data data = new AndroidX.Work.Data.Builder()
                    .PutInt(WorkerKeyNotificationID, (int)notificationId)
                    .PutString(WorkerKeyNotificationTag, notificationTag)
                    .PutString(WorkerKeyTitle, title)
                    .PutString(WorkerKeyBody, body)
                    .PutString(WorkerKeyNotificationType, NotificationType.ClassScheduleReminder.ToString())
                    .PutString(WorkerKeyChannel, GetChannelName(NotificationType.ClassScheduleReminder))
                    .Build();

                // The tag lets CancelNotification find this request and is also the tag the worker
                // posts the notification under.
                WorkRequest workRequest = new OneTimeWorkRequest.Builder(typeof(NotificationWorker))
                    .SetInitialDelay((long)timeDelay, TimeUnit.Seconds)
                    .SetInputData(data)
                    .AddTag(notificationTag)
                    .Build();

                WorkManager.Instance.Enqueue(workRequest);
                // A repeated tag replaces the stored time with the newest one.
                lock (scheduledTimesUTC) scheduledTimesUTC[notificationTag] = notificationTimeUTC;
                completionHandler?.Invoke(null);
            }
        }

        public override void CancelNotification(string notificationTag)
        {
            WorkManager.Instance.CancelAllWorkByTag(notificationTag);
            lock (scheduledTimesUTC) scheduledTimesUTC.Remove(notificationTag);
        }

        /// <summary>
        /// Whole seconds until the tagged reminder shows; 0 when none was scheduled here or its
        /// time has passed.
        /// </summary>
        public override Task<int> GetScheduleNotificationTimeIn(string notificationTag)
        {
            lock (scheduledTimesUTC)
            {
                // A stored time 125.8 seconds ahead yields 125; a time already past is clamped to
                // 0 by Math.Max.
                return Task.FromResult(scheduledTimesUTC.TryGetValue(notificationTag, out var timeUTC)
                    ? Math.Max(0, (int)timeUTC.Subtract(DateTime.UtcNow).TotalSeconds)
                    : 0);
            }
        }

        /// <summary>
        /// Gives the user-visible channel name sent to the worker; only ClassScheduleReminder gets
        /// its own name.
        /// </summary>
        private string GetChannelName(NotificationType notificationType)
        {
            string channelName = string.Empty;
            if (notificationType == NotificationType.ClassScheduleReminder)
            {
                channelName = "Session Reminder";
            }
            else
            {
                channelName = "VelleNia Miscellaneous";
            }

            return channelName;
        }

        public override void TrackPermissionStatus(string trigger)
        {
            // The started task is not awaited, so the method returns before the status is checked
            // and tracked.
            Task.Factory.StartNew(async () =>
            {
                bool allowed = await GetPermission(false);
                base.TrackPermissionStatus(allowed ? "Authorized" : "Denied", trigger);
            });
        }

        /// <summary>
        /// Runs off the calling thread and logs any failure instead of throwing. Auto-init is
        /// turned off first, then the instance ID is deleted, and finally the saved token is
        /// cleared with an empty string.
        /// </summary>
        public override async void UnregisterRemoteNotifications()
        {
            await Task.Run(() =>
            {
                try
                {
                    FirebaseMessaging.Instance.AutoInitEnabled = false;
                    FirebaseInstanceId.Instance.DeleteInstanceId();
                    CrossPushNotification.Current.SaveToken?.Invoke(string.Empty);                    
                }
                catch (Exception error)
                {
                    LORVINOR.Utilities.Logger.Current.Error(error, "NotificationServiceAndroid unregister push notifications exception");
                }
            });
        }
    }
}
