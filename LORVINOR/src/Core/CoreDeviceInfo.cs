/*
 * Holds device details that outside code can set but only code inside this assembly can read,
 * since every getter is internal.
 */
namespace LORVINOR.Core
{
    public class CoreDeviceInfo
    {
        private string _manufacturer;

        public string Manufacturer
        {
            // A null, empty or whitespace-only manufacturer reads back as "apple", so the field
            // can stay unset; for example, setting "  " still yields "apple".
            internal get => string.IsNullOrWhiteSpace(_manufacturer) ? "apple" : _manufacturer;
            set => _manufacturer = value;
        }

        private string _model;

        public string Model
        {
            internal get => _model;
            set => _model = value;
        }

        private string _versionString;

        public string VersionString
        {
            internal get => _versionString;
            set => _versionString = value;
        }

        private string _platformString;

        public string PlatformString
        {
            internal get => _platformString;
            set => _platformString = value;
        }

        private bool _isPhysicalDevice;

        public bool IsPhysicalDevice
        {
            internal get => _isPhysicalDevice;
            set => _isPhysicalDevice = value;
        }

        private string _deviceType;

        public string DeviceType
        {
            internal get => _deviceType;
            set => _deviceType = value;
        }
    }
}
