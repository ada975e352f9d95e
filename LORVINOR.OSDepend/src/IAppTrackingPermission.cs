/*
 * Asks whether the tracking permission popup must be shown, and checks that permission.
 */
namespace LORVINOR.OSDepend
{
    public interface IAppTrackingPermission
    {
        bool NeedShowAppTrackingPopup();
        void CheckAppTrackingPermission();
    }
}
