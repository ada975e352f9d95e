// Stand-in for the Xam.Plugin.DeviceInfo package (Plugin.DeviceInfo), named by the app's imports: the
// device's model and operating system version as this machine has them.
using System;

namespace Plugin.DeviceInfo
{
    public interface IDeviceInfo
    {
        string Model { get; }

        string Version { get; }
    }

    public static class CrossDeviceInfo
    {
        public static IDeviceInfo Current { get; } = new MachineInfo();

        private sealed class MachineInfo : IDeviceInfo
        {
            public string Model => Environment.MachineName;

            public string Version => Environment.OSVersion.Version.ToString();
        }
    }
}
