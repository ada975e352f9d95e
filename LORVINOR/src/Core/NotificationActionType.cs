/*
 * Notification action kinds; Default is zero, so an unset field reads as Default.
 */
namespace LORVINOR.Core
{
    public enum NotificationActionType
    {
        Default,
        AuthenticationRequired,
        Foreground,
        Reply,
        Destructive,
    }
}
