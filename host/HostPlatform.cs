// Stands in for Xamarin.Forms' Android platform (Forms.Init): the platform services Device asks for (main
// thread, timers, named sizes, web streams, storage), the device facts (Device.Info, idiom), the system styles
// and the store of Application.Properties. There are no renderers: the screen is text (Screen.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LORVINOR.Host
{
    public static class HostForms
    {
        static readonly HttpClient http = new HttpClient();

        /// <summary>What Forms.Init does on the phone, with this machine's platform; `mainThread` is the UI thread.</summary>
        public static void Init(HostMainThread mainThread)
        {
            // PlatformServices is set first because Device.GetNamedSize answers through it, and
            // HostSystemResources calls Device.GetNamedSize when Forms asks for the system styles.
            Device.PlatformServices = new HostPlatformServices(mainThread);
            Device.Info = new HostDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
            // Forms looks up IDeserializer through DependencyService to load and save
            // Application.Properties, so this registration is what routes them to the file kept by
            // HostPropertiesStore.
            DependencyService.Register<IDeserializer, HostPropertiesStore>();
            // Only ExportFont attributes are gathered, so the fonts the app's assemblies export
            // become known to Forms; no renderer types are registered.
            Registrar.RegisterAll(new[] { typeof(ExportFontAttribute) });
        }

        /// <summary>The app's data folder (the Xamarin.Essentials stand-in's, the parent of its cache folder).</summary>
        internal static string DataFolder => Path.GetDirectoryName(Xamarin.Essentials.FileSystem.CacheDirectory);

        /// <summary>
        /// Each member answers as the phone would for what Forms can do without a native view; work
        /// that needs the UI thread goes through the HostMainThread given at construction.
        /// </summary>
        class HostPlatformServices : IPlatformServices
        {
            readonly HostMainThread mainThread;

            public HostPlatformServices(HostMainThread mainThread)
            {
                this.mainThread = mainThread;
            }

            /// <summary>
            /// This is true on any thread but the main one, and Forms then routes the work through
            /// BeginInvokeOnMainThread below.
            /// </summary>
            public bool IsInvokeRequired => !mainThread.IsCurrent;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            /// <summary>
            /// Reporting Device.Android makes OnPlatform and RuntimePlatform checks in shared code
            /// take their Android branches.
            /// </summary>
            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => mainThread.BeginInvoke(action);

            public Ticker CreateTicker() => new HostTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                // The UTF-8 bytes of input are hashed, and each of the 16 hash bytes is written as
                // two lowercase hex digits, which gives a 32-character string.
                using (var md5 = MD5.Create())
                    return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }

            // Android's sizes in scaled pixels.
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                // Each NamedSize maps to a fixed number whatever the target element type or
                // useOldSizes; for example, Title gives 24, and any size not listed falls back to
                // 14.
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    case NamedSize.Body: return 16;
                    case NamedSize.Caption: return 12;
                    case NamedSize.Header: return 14;
                    case NamedSize.Subtitle: return 16;
                    case NamedSize.Title: return 24;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            /// <summary>
            /// The one shared HttpClient serves every stream request, and cancelling the token
            /// cancels that request.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);

            /// <summary>
            /// A new HostStorage for each call is enough because it holds no state; every path it
            /// takes resolves under DataFolder/forms.
            /// </summary>
            public IIsolatedStorageFile GetUserStoreForApplication() => new HostStorage();

            public void OpenUriAction(Uri uri) => Console.WriteLine($"[phone] open {uri}");

            /// <summary>
            /// Device.StartTimer callers expect the callback to repeat for as long as it returns
            /// true; the scheduling itself is left to the main thread.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback) => mainThread.StartTimer(interval, callback);

            /// <summary>
            /// Quit runs on a thread-pool thread and this call returns at once; when no HostApp is
            /// current, nothing happens.
            /// </summary>
            public void QuitApplication() => Task.Run(() => HostApp.Current?.Quit());

            // Nothing is drawn, so nothing has a measured size.
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
        }

        /// <summary>No frames are drawn: with the system's animations off, Forms animations jump to their end.</summary>
        class HostTicker : Ticker
        {
            public override bool SystemEnabled => false;

            /// <summary>
            /// With SystemEnabled false no ticks are ever asked for, so enabling and disabling the
            /// timer have nothing to start or stop.
            /// </summary>
            protected override void EnableTimer()
            {
            }

            protected override void DisableTimer()
            {
            }
        }

        class HostDeviceInfo : DeviceInfo
        {
            static Xamarin.Essentials.DisplayInfo Display => Xamarin.Essentials.DeviceDisplay.MainDisplayInfo;

            public HostDeviceInfo()
            {
                CurrentOrientation = DeviceOrientation.Portrait;
            }

            public override Size PixelScreenSize => new Size(Display.Width, Display.Height);

            /// <summary>
            /// Pixels divided by density give device-independent units: a display 1080 by 2340
            /// pixels at density 2.625 reports about 411.43 by 891.43.
            /// </summary>
            public override Size ScaledScreenSize => new Size(Display.Width / Display.Density, Display.Height / Display.Density);

            public override double ScalingFactor => Display.Density;
        }

        class HostStorage : IIsolatedStorageFile
        {
            /// <summary>
            /// Every path Forms passes is relative and lands under DataFolder/forms; for example,
            /// a/b.dat becomes DataFolder/forms/a/b.dat.
            /// </summary>
            static string Full(string path) => Path.Combine(DataFolder, "forms", path);

            public Task CreateDirectoryAsync(string path)
            {
                Directory.CreateDirectory(Full(path));
                return Task.CompletedTask;
            }

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            /// <summary>
            /// Without an explicit share mode the file opens with FileShare.Read, so other readers
            /// may open it while it is in use.
            /// </summary>
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            {
                // The parent folder is created first so that Create or OpenOrCreate succeeds on a
                // path whose folder does not exist yet; the work is synchronous, and the task only
                // wraps the open stream.
                Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
                return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
            }
        }
    }

    /// <summary>Device.Styles' system styles (the keys Forms names), sized as Android's.</summary>
    public class HostSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var dictionary = new ResourceDictionary();
            // Each entry is a Label style with a single FontSize setter; for example,
            // TitleStyleKey gets NamedSize.Title, which HostPlatformServices sizes at 24.
            void Add(string key, NamedSize size) =>
                dictionary[key] = new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size, typeof(Label)) } } };
            Add(Device.Styles.TitleStyleKey, NamedSize.Title);
            Add(Device.Styles.SubtitleStyleKey, NamedSize.Subtitle);
            Add(Device.Styles.BodyStyleKey, NamedSize.Body);
            Add(Device.Styles.CaptionStyleKey, NamedSize.Caption);
            Add(Device.Styles.ListItemTextStyleKey, NamedSize.Medium);
            Add(Device.Styles.ListItemDetailTextStyleKey, NamedSize.Small);
            return dictionary;
        }
    }

    /// <summary>Application.Properties, kept in a file in the app's data folder as the phone keeps them.</summary>
    public class HostPropertiesStore : IDeserializer
    {
        static string FilePath => Path.Combine(HostForms.DataFolder, "PropertyStore.forms");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            // A missing file yields null, the same answer as an unreadable file below.
            if (!File.Exists(FilePath))
                return Task.FromResult<IDictionary<string, object>>(null);
            using (var stream = File.OpenRead(FilePath))
            {
                try
                {
                    var serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
                    return Task.FromResult<IDictionary<string, object>>((IDictionary<string, object>)serializer.ReadObject(stream));
                }
                catch (SerializationException e)
                {
                    // A file that does not deserialize is reported on standard error and treated
                    // as absent; other exceptions, such as I/O errors while opening, propagate to
                    // the caller.
                    Console.Error.WriteLine("[phone] could not read the stored properties: " + e.Message);
                    return Task.FromResult<IDictionary<string, object>>(null);
                }
            }
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            // The new contents go to a .tmp file first and replace the stored file only through
            // the overwriting move, so an exception while writing leaves the previous file as it
            // was.
            var temp = FilePath + ".tmp";
            using (var stream = File.Create(temp))
                new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(stream, new Dictionary<string, object>(properties));
            File.Move(temp, FilePath, true);
            return Task.CompletedTask;
        }
    }
}
