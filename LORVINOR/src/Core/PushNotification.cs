/*
 * Delegate types for push events, each taking a source object and its own event-args type.
 */
namespace LORVINOR.Core
{
    public delegate void PushNotificationTokenEventHandler(object source, PushNotificationTokenEventArgs e);
    public delegate void PushNotificationResponseEventHandler(object source, PushNotificationResponseEventArgs e);
    public delegate void PushNotificationDataEventHandler(object source, PushNotificationDataEventArgs e);
    public delegate void PushNotificationErrorEventHandler(object source, PushNotificationErrorEventArgs e);

    /// <summary>
    /// Categories of push failure; Unknown is zero, so an unset error type reads as Unknown.
    /// </summary>
    public enum PushNotificationErrorType
    {
        Unknown,
        PermissionDenied,
        RegistrationFailed,
        UnregistrationFailed
    }
}
