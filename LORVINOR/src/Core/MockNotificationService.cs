/*
 * Satisfies INotificationService without doing anything: every member is empty or returns a
 * completed task, so code that depends on notifications can run where no real implementation is
 * wanted.
 */
using System;
using System.Threading.Tasks;
using LORVINOR.OSDepend;
namespace LORVINOR.Core
{
    public class MockNotificationService : INotificationService
    {
        void INotificationService.CancelNotification(string notificationTag) {}

        void INotificationService.EnrollInNotifications(bool askUser) {}

        Task<bool> INotificationService.GetPermission(bool askUser)
        {
            // Permission is reported as not granted whether or not the user would be asked.
            return Task.FromResult<bool>(false);
        }

        void INotificationService.ScheduleNotification(DateTime notificationTimeUTC, double notificationId, string notificationTag, string title, string body, Action<Exception> completionHandler) {}

        void INotificationService.TrackPermissionStatus(string trigger) {}

        // Nothing is ever scheduled here.
        Task<int> INotificationService.GetScheduleNotificationTimeIn(string notificationTag) => Task.FromResult(0);

        public void UnregisterRemoteNotifications() {}
    }
}
