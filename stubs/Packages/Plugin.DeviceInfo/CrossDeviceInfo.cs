// Stand-in for the Xam.Plugin.DeviceInfo package (Plugin.DeviceInfo), named by the app's imports only.
namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
    }
}
