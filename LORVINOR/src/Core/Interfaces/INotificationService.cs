/*
 * Local-notification contract. It requests permission, optionally without prompting. It schedules
 * a notification at a UTC time under an id and a tag, cancels one by tag, and returns an int for a
 * tagged scheduled notification. It also tracks permission status for a trigger and handles remote
 * unregistering and enrollment.
 */
using System;
using LORVINOR.Core;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace LORVINOR.OSDepend
{
    public interface INotificationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> GetPermission(bool askUser = true);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CancelNotification(string notificationTag);

        /// <summary>
        /// The time must be given in UTC, and the id is a double. The completion callback receives
        /// an Exception; it defaults to null, so callers may leave it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ScheduleNotification(DateTime notificationTimeUTC, double notificationId, string notificationTag,
            string title, string body, Action<Exception> completionHandler = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void TrackPermissionStatus(string trigger);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<int> GetScheduleNotificationTimeIn(string notificationTag);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UnregisterRemoteNotifications();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void EnrollInNotifications(bool askUser);
    }
}
