/*
 * Places phone calls and opens URLs in the default browser or coordinates in maps.
 */
using System;
namespace LORVINOR.Core
{
    public interface IDeviceService
    {
        void MakeCall(string phoneNumber);

        void OpenWithDefaultBrowser(string url);

        void OpenWithDefaultBrowser(Uri url);

        void OpenMaps(double latitude, double longitude);
    }
}
