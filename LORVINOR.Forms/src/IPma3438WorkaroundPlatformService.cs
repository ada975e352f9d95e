/*
 * Declares one platform operation: opening the phone dialer with a number.
 */
namespace LORVINOR.Forms
{
    public interface IPma3438WorkaroundPlatformService
    {
        void OpenPhoneDialer(string phoneNumber);
    }
}
