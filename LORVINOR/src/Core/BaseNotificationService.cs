/*
 * Base class for platform notification services. It enrolls the device for push notifications
 * whenever user details change and records changes in permission status for analytics. The
 * constructor subscribes to UserManager.UserDetailsChanged, so each change re-enrolls without
 * prompting the user. Enrollment runs on the main thread and asks
 * Dependencies.NotificationService, rather than this instance, for permission. It registers with
 * the push plugin on a worker thread only when permission is granted. Subclasses supply
 * scheduling, cancellation and the permission check, and report status through the protected
 * TrackPermissionStatus.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using LORVINOR.Core.Extensions;

using Plugin.PushNotification;

using Xamarin.Forms;

namespace LORVINOR.Core
{
    public abstract class BaseNotificationService : INotificationService
    {
        /// <summary>
        /// The KVPStore key under which the last reported permission status is kept, so the next
        /// report can include it as the previous status.
        /// </summary>
        private readonly string notificationPermissionStatusPersistenceKey = "NotificationService_NotificationPermissionStatusPersistenceKey";

        public BaseNotificationService()
        {
            Dependencies.UserManager.UserDetailsChanged += UserManager_UserDetailsChanged;
        }

        private void UserManager_UserDetailsChanged(object sender, UserManager.UserDetailsChangedEventArgs e)
        {
            // askUser is false here, so a change to the user details never shows a permission
            // prompt.
            EnrollInNotifications(askUser: false);
        }

        public void EnrollInNotifications(bool askUser)
        {
            // Queues the work and returns at once, so callers cannot tell whether enrollment
            // succeeded.
            Device.BeginInvokeOnMainThread(async () =>
            {
                bool success = await Dependencies.NotificationService.GetPermission(askUser);
                if (success)
                {
                    await Task.Run(() =>
                    {
                        CrossPushNotification.Current.RegisterForPushNotifications();
                    });
                }
            });
        }

        public virtual void UnregisterRemoteNotifications() {}

        public abstract void CancelNotification(string notificationTag);

        public abstract Task<bool> GetPermission(bool askUser = true);

        public abstract void TrackPermissionStatus(string trigger);

        protected void TrackPermissionStatus(string status, string trigger)
        {


            // Read before the new status is saved below, so the event carries both the old and the
            // new value.
            string previousStatus = KVPStore.GetValue<string>(notificationPermissionStatusPersistenceKey);
            AnalyticsProperties properties = new AnalyticsProperties();
            properties.AddOrUpdate(Analytics.PropertyKeys.PreviousStatus, previousStatus);
            properties.AddOrUpdate(Analytics.PropertyKeys.Status, status);
            properties.AddOrUpdate(Analytics.PropertyKeys.Trigger, trigger);

            Analytics.Current.TrackEvent(Analytics.EventKeys.NotificationPermissionStatus, properties);
            // The saved value becomes the previous status in the next call.
            KVPStore.SetValueAsync(notificationPermissionStatusPersistenceKey, status);
        }

        public abstract void ScheduleNotification(DateTime notificationTimeUTC, double notificationId, string notificationTag, string title, string body, Action<Exception> completionHandler = null);

        public abstract Task<int> GetScheduleNotificationTimeIn(string notificationTag);
    }
}
