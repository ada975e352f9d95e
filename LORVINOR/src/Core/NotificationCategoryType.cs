/*
 * Notification category kinds; Default is zero, so an unset field reads as Default.
 */
namespace LORVINOR.Core
{
    public enum NotificationCategoryType
    {
        Default,
        Custom,
        Dismiss,
    }
}
