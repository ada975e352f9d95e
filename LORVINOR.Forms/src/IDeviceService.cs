/*
 * Declares platform actions that take a phone number, a URL, or a latitude and longitude.
 */
namespace LORVINOR.Forms
{
    public interface IDeviceService
    {
        void MakeCall(string phoneNumber);
        void OpenWithDefaultBrowser(string url);
        void OpenMaps(double latitude, double longitude);
    }
}
