// Stands in for NotificationServiceAndroid (LORVINOR.Android/src/Android/NotificationServiceAndroid.cs): local
// notifications are kept by tag and printed when scheduled or cancelled (the phone hands them to WorkManager);
// whether the phone allows notifications comes from settings.json (Device.NotificationsEnabled).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LORVINOR.Core;

namespace LORVINOR.Host
{
    public class HostNotificationService : BaseNotificationService
    {
        /// <summary>The notifications waiting to be shown, by tag.</summary>
        public Dictionary<string, (DateTime TimeUTC, string Title, string Body)> Scheduled { get; } = new Dictionary<string, (DateTime, string, string)>();

        private static bool NotificationsEnabled => (bool?)HostServices.Device?["NotificationsEnabled"] ?? true;

        /// <summary>
        /// True only when the phone allows notifications; asking the user to go to the settings changes nothing here.
        /// </summary>
        public override Task<bool> GetPermission(bool askUser = true)
        {
            if (!NotificationsEnabled && askUser)
                Console.WriteLine("[phone] notifications are off in the device's settings");
            return Task.FromResult(NotificationsEnabled);
        }

        /// <summary>
        /// A time that has already passed schedules nothing, and the completion handler is not invoked.
        /// </summary>
        public override void ScheduleNotification(DateTime notificationTimeUTC, double notificationId, string notificationTag, string title, string body, Action<Exception> completionHandler = null)
        {
            if (DateTime.UtcNow < notificationTimeUTC)
            {
                lock (Scheduled)
                    Scheduled[notificationTag] = (notificationTimeUTC, title, body);
                Console.WriteLine($"[phone] notification scheduled for {notificationTimeUTC:u} ({notificationTag}): {title} - {body}");
                completionHandler?.Invoke(null);
            }
        }

        public override void CancelNotification(string notificationTag)
        {
            lock (Scheduled)
                if (Scheduled.Remove(notificationTag))
                    Console.WriteLine($"[phone] notification cancelled ({notificationTag})");
        }

        /// <summary>
        /// Whole seconds until the tagged notification shows; 0 when none is waiting.
        /// </summary>
        public override Task<int> GetScheduleNotificationTimeIn(string notificationTag)
        {
            lock (Scheduled)
                return Task.FromResult(Scheduled.TryGetValue(notificationTag, out var notification)
                    ? Math.Max(0, (int)(notification.TimeUTC - DateTime.UtcNow).TotalSeconds) : 0);
        }

        public override void TrackPermissionStatus(string trigger)
        {
            base.TrackPermissionStatus(NotificationsEnabled ? "Authorized" : "Denied", trigger);
        }
    }
}
