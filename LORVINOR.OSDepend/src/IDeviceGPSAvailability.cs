/*
 * Reports whether GPS is on, and opens the device's location settings.
 */
namespace LORVINOR.OSDepend
{
    public interface IDeviceGPSAvailability
    {
        void DeviceLocationSettings();

        bool IsGPSEnabled();
    }
}
