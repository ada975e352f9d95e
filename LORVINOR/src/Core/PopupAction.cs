/*
 * Popup outcomes; None is zero, so an unset value reads as None.
 */
namespace LORVINOR.Core
{
    public enum PopupAction
    {
        None,
        RemindLater,
        RemindLaterFinished,
        ProfileCompleted
    }
}
