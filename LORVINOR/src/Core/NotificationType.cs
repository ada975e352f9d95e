namespace LORVINOR.Core
{
    /// <summary>
    /// The type is passed to ScheduleNotification.
    /// </summary>
    public enum NotificationType
    {
        /// <summary>
        /// Default notification
        /// </summary>
        Default,

        /// <summary>
        /// Class Schedule Reminder
        /// </summary>
        ClassScheduleReminder
    }
}
