// Stand-in for the Xamarin.Essentials package (device facts): app and device information, the display,
// network access, battery saver, main thread and the files folder, as this machine has them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    internal static class DataFolder
    {
        /// <summary>LORVINOR_DATA_DIR when set, otherwise a LORVINOR folder in the user's local application data.</summary>
        internal static string Path
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("LORVINOR_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LORVINOR");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>True once the host has given Xamarin.Forms its platform services (Device.PlatformServices).</summary>
        internal static bool FormsReady
        {
            get
            {
                try
                {
                    return Xamarin.Forms.Device.PlatformServices != null;
                }
                catch (InvalidOperationException)
                {
                    return false;
                }
            }
        }
    }

    public static class AppInfo
    {
        private static readonly Version entryVersion = Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0, 0, 0);

        /// <summary>The entry program's version unless the host sets the app's.</summary>
        public static string VersionString { get; set; } = entryVersion.ToString(3);

        public static string BuildString { get; set; } = Math.Max(entryVersion.Revision, 0).ToString();

        /// <summary>
        /// Xamarin.Essentials opens the app's page in the system settings; this stub only writes a
        /// line to the console.
        /// </summary>
        public static void ShowSettingsUI()
        {
            Console.WriteLine("[phone] open app settings");
        }
    }

    /// <summary>
    /// Xamarin.Essentials also defines UWP, tvOS, watchOS, macOS and Tizen; this stub has only
    /// Android, iOS and Unknown, though Create accepts any name.
    /// </summary>
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string name;

        private DevicePlatform(string name)
        {
            this.name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public static DevicePlatform Create(string devicePlatform)
        {
            return new DevicePlatform(devicePlatform);
        }

        public bool Equals(DevicePlatform other) => string.Equals(name, other.name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => name?.GetHashCode() ?? 0;

        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        /// <summary>The platform Xamarin.Forms runs as (Device.RuntimePlatform), once the host has set it up.</summary>
        public static DevicePlatform Platform =>
            DataFolder.FormsReady ? DevicePlatform.Create(Xamarin.Forms.Device.RuntimePlatform) : DevicePlatform.Unknown;

        public static Version Version => Environment.OSVersion.Version;

        public static string VersionString => Version.ToString();

        /// <summary>
        /// Xamarin.Essentials gives the phone's maker and model; these read the host's Linux DMI
        /// files and fall back to Unknown and the machine name where those files are missing or
        /// empty.
        /// </summary>
        public static string Manufacturer => ReadDmi("sys_vendor") ?? "Unknown";

        public static string Model => ReadDmi("product_name") ?? Environment.MachineName;

        private static string ReadDmi(string name)
        {
            var path = System.IO.Path.Combine("/sys/devices/virtual/dmi/id", name);
            try
            {
                var value = File.Exists(path) ? File.ReadAllText(path).Trim() : null;
                return string.IsNullOrEmpty(value) ? null : value;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public enum DisplayOrientation
    {
        Unknown,
        Portrait,
        Landscape
    }

    /// <summary>
    /// Xamarin.Essentials' DisplayInfo also carries Orientation and Rotation; this stub holds only
    /// size and density.
    /// </summary>
    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        /// <summary>In pixels.</summary>
        public double Width { get; }

        public double Height { get; }

        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>The screen the host shows; a 1080x1920 pixel phone screen at density 2.625 until it sets another.</summary>
        public static DisplayInfo MainDisplayInfo { get; set; } = new DisplayInfo(1080, 1920, 2.625);
    }

    public enum NetworkAccess
    {
        Unknown,
        ConstrainedInternet,
        Internet
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access)
        {
            NetworkAccess = access;
        }

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        private static NetworkAccess networkAccess = NetworkAccess.Internet;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        /// <summary>The phone's network state; the host may switch it (say, to None) and listeners hear of it.</summary>
        public static NetworkAccess NetworkAccess
        {
            get => networkAccess;
            set
            {
                if (networkAccess == value)
                    return;
                networkAccess = value;
                ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(value));
            }
        }
    }

    public enum HapticFeedbackType
    {
        Click
    }

    /// <summary>This machine has no vibration motor, so a haptic tap is felt by no one and does nothing.</summary>
    public static class HapticFeedback
    {
        public static void Perform(HapticFeedbackType type = HapticFeedbackType.Click)
        {
        }
    }

    public enum EnergySaverStatus
    {
        Unknown,
        On,
        Off
    }

    public class EnergySaverStatusChangedEventArgs : EventArgs
    {
        public EnergySaverStatusChangedEventArgs(EnergySaverStatus status)
        {
            EnergySaverStatus = status;
        }

        public EnergySaverStatus EnergySaverStatus { get; }
    }

    /// <summary>
    /// Xamarin.Essentials' Battery also reports ChargeLevel, State and PowerSource and keeps
    /// EnergySaverStatus read-only; here the host sets it.
    /// </summary>
    public static class Battery
    {
        private static EnergySaverStatus energySaverStatus = EnergySaverStatus.Off;

        public static event EventHandler<EnergySaverStatusChangedEventArgs> EnergySaverStatusChanged;

        public static EnergySaverStatus EnergySaverStatus
        {
            get => energySaverStatus;
            set
            {
                if (energySaverStatus == value)
                    return;
                energySaverStatus = value;
                EnergySaverStatusChanged?.Invoke(null, new EnergySaverStatusChangedEventArgs(value));
            }
        }
    }

    public static class FileSystem
    {
        public static string CacheDirectory
        {
            get
            {
                var dir = System.IO.Path.Combine(DataFolder.Path, "cache");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }

    public static class VersionTracking
    {
        /// <summary>Adds the current version and build to the lists kept in the data folder.</summary>
        public static void Track()
        {
            // Xamarin.Essentials keeps this history in Preferences and exposes CurrentVersion,
            // IsFirstLaunchEver and the like; here Track only updates a JSON file such as
            // {"versions":["1.2.3"],"builds":["45"]}, adding each value once.
            var path = System.IO.Path.Combine(DataFolder.Path, "versiontracking.json");
            var history = File.Exists(path) ? Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(path)) : new Newtonsoft.Json.Linq.JObject();
            foreach (var (key, value) in new[] { ("versions", AppInfo.VersionString), ("builds", AppInfo.BuildString) })
            {
                var list = history[key] as Newtonsoft.Json.Linq.JArray ?? new Newtonsoft.Json.Linq.JArray();
                if (!list.ToObject<string[]>().Contains(value))
                    list.Add(value);
                history[key] = list;
            }
            File.WriteAllText(path, history.ToString());
        }
    }

    public static class MainThread
    {
        /// <summary>Xamarin.Forms' main thread once the host has set up Device.PlatformServices; until then the calling thread.</summary>
        public static bool IsMainThread =>
            !DataFolder.FormsReady || !Xamarin.Forms.Device.IsInvokeRequired;

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
                action();
            else
                Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
        }

        public static Task InvokeOnMainThreadAsync(Action action)
        {
            return InvokeOnMainThreadAsync(() =>
            {
                action();
                return Task.CompletedTask;
            });
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            if (IsMainThread)
                return funcTask();

            var completion = new TaskCompletionSource<bool>();
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await funcTask();
                    completion.SetResult(true);
                }
                catch (Exception e)
                {
                    completion.SetException(e);
                }
            });
            return completion.Task;
        }
    }
}
