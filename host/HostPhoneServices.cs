// Stands in for the Android head's small phone services (LORVINOR.Android/src/OSDepend/Android, WatchService.cs):
// one class each below, each saying which one it replaces. What the phone would show or send is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Forms;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using SkiaSharp;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Host
{
    // Stands in for LocalizeAndroid: the culture of this machine; "en" when it names none (the invariant culture).
    public class HostLocalize : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            return string.IsNullOrEmpty(CultureInfo.CurrentUICulture.Name) ? new CultureInfo("en") : CultureInfo.CurrentUICulture;
        }

        public string GetDeviceLocale()
        {
            return GetCurrentCultureInfo().Name;
        }
    }

    // Stands in for NativeUIServiceAndroid: the overlay page is kept for the screen to show above the app's pages; the
    // photo library answers the picture file named in settings.json (Device.PhotoLibraryPicture, or PicturePath set
    // by the user's command or a test), scaled down as the phone does, or null (cancelled) when none is named.
    public class HostNativeUIService : INativeUIService
    {
        public static string PicturePath { get; set; }

        /// <summary>The page shown above every page, if any.</summary>
        public static ContentPage Overlay { get; internal set; }

        /// <summary>A text screen draws no animation.</summary>
        public bool AreAnimationsEnabled => false;

        public void ShowGlobalOverlay(ContentPage overlayPage)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (overlayPage != null)
                    overlayPage.Parent = LORVINOR.Forms.App.Current.GetMainPage<Page>();
                Overlay = overlayPage;
            });
        }

        public void HideGlobalOverlay()
        {
            Device.BeginInvokeOnMainThread(() => Overlay = null);
        }

        /// <summary>
        /// The limit counts pixels (maxMB times 1048576); each pass scales both sides by 1/√2, as on the phone.
        /// </summary>
        public Task<MemoryStream> ShowPhotoLibraryUI(double maxMB = -1)
        {
            var path = PicturePath ?? (string)HostServices.Device?["PhotoLibraryPicture"];
            if (string.IsNullOrEmpty(path))
                return Task.FromResult<MemoryStream>(null);
            using (var picture = SKBitmap.Decode(path))
            {
                double compression = 1;
                while (maxMB > 0 && (int)(picture.Width * compression) * (int)(picture.Height * compression) >= maxMB * 1048576)
                    compression /= Math.Sqrt(2);
                using (var scaled = picture.Resize(new SKImageInfo((int)(picture.Width * compression), (int)(picture.Height * compression)), new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear)))
                using (var data = SKImage.FromBitmap(scaled).Encode(SKEncodedImageFormat.Jpeg, 100))
                    return Task.FromResult(new MemoryStream(data.ToArray()));
            }
        }

        /// <summary>The host has no native views to lay out (on the phone, an element without a renderer does nothing).</summary>
        public void UpdateLayout(VisualElement element)
        {
        }
    }

    // Stands in for DeviceGPSAvailabilityAndroid: whether location services are on comes from settings.json
    // (Device.GpsEnabled); the settings page is the phone's, so opening it prints what it would show.
    public class HostDeviceGPSAvailability : IDeviceGPSAvailability
    {
        public void DeviceLocationSettings()
        {
            Console.WriteLine("[phone] location settings: turn on the device's location service to use your current location");
        }

        public bool IsGPSEnabled()
        {
            return (bool?)HostServices.Device?["GpsEnabled"] ?? true;
        }
    }

    // Stands in for FirebaseAnalyticsAndroid: events go to the log, not to Firebase.
    public class HostFirebaseAnalytics : IFirebaseAnalytics
    {
        public bool EnableFirebasePerformanceMonitoring { get; set; }

        public void TrackEvent(string eventName, Dictionary<string, string> properties)
        {
            Logger.Current.Debug("Firebase event " + eventName + (properties == null ? "" : " " + string.Join(", ", properties)));
        }

        public void SetUserId(string userId)
        {
            Logger.Current.Debug("Firebase user " + userId);
        }
    }

    // Stands in for AssetUtils: the app's bundled assets are files under the Assets folder beside the program.
    public class HostAssetUtils : IAssetUtils
    {
        public Stream GetFontStream(string fontName)
        {
            return File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fontName));
        }
    }

    // Stands in for KeyboardHelperServiceAndroid: the console has no on-screen keyboard to hide.
    public class HostKeyboardHelperService : IKeyboardHelperService
    {
        public void ForceHideKeyboard()
        {
        }
    }

    // Stands in for ShareService: the file is written to the cache folder and handed to the share sheet
    // (Xamarin.Essentials' stand-in prints what it would share).
    public class HostShareService : IShareService
    {
        public async Task Share(Stream content, string name, ShareFileType fileType)
        {
            var filePath = Path.Combine(FileSystem.CacheDirectory, $"{name}.{fileType.ToString().ToLowerInvariant()}");
            using (var file = File.Create(filePath))
            {
                await content.CopyToAsync(file);
            }
            await Share(filePath);
        }

        public Task Share(string filePath)
        {
            return Xamarin.Essentials.Share.RequestAsync(new ShareFileRequest
            {
                Title = Path.GetFileNameWithoutExtension(filePath),
                File = new ShareFile(filePath)
            });
        }
    }

    // Stands in for AppEvents: the milestones go to the log, not to Firebase.
    public class HostAppEvents : IAppEvents
    {
        public void CompletedRegistration()
        {
            Logger.Current.Debug("App event sign_up");
        }

        public void PurchasesDigitalMembership()
        {
            Logger.Current.Debug("App event purchase: digital_membership");
        }
    }

    // Stands in for WatchService: no watch is paired with this machine; what would be sent to it is printed.
    public class HostWatchService : IWatchService
    {
        public void SendKeytagToWatch(string keytag, DateTime expirationDate)
        {
            Console.WriteLine($"[watch] keytag {keytag}, expires {expirationDate:u}");
        }

        public void SendKeytagToWatch()
        {
            Console.WriteLine("[watch] keytag of the signed-in member");
        }

        public void SendErrorToWatch(string errorMessage)
        {
            Console.WriteLine("[watch] error: " + errorMessage);
        }

        public void SendLogoutToWatch()
        {
            Console.WriteLine("[watch] logout");
        }

        public void HandleAppContextReceivedFromWatch(Dictionary<string, object> appContext)
        {
        }

        public void SendDefaultSettingsToWatch(string text)
        {
            Console.WriteLine("[watch] settings: " + text);
        }

        public void SendKeytagAvailability(bool isAvailable)
        {
            Console.WriteLine("[watch] keytag available: " + isAvailable);
        }
    }

    // Stands in for BrightnessService: the screen's brightness is kept and its changes printed.
    public class HostBrightnessService : IBrightnessService
    {
        private readonly float _default = 0.5f;

        public float Brightness { get; private set; } = 0.5f;

        public void Restore()
        {
            SetBrightness(_default);
        }

        public void SetBrightness(float brightness)
        {
            Brightness = brightness;
            Console.WriteLine($"[phone] brightness {brightness:P0}");
        }
    }

    // Stands in for WearableInitializer: as on the phone, Fitbit is handed to the wearables service when its feature is on.
    public class HostWearableInitializer : IWearableInitializer
    {
        public Task Initialize(IWearablesService wearablesService)
        {
            if (!Dependencies.FeatureAvailability.FitbitAvailable.IsAvailable)
                return Task.CompletedTask;
            return MainThread.InvokeOnMainThreadAsync(() =>
            {
                wearablesService.Initialize(Dependencies.FitbitSource);
                return Task.CompletedTask;
            });
        }
    }

    // Stands in for AppTrackingPermission: as on Android, there is no tracking prompt.
    public class HostAppTrackingPermission : IAppTrackingPermission
    {
        public void CheckAppTrackingPermission()
        {
        }

        public bool NeedShowAppTrackingPopup() => false;
    }
}
