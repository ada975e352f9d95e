// Stands in for the phone's service registrations: what MainActivity.RegisterIoCDependencies registers
// (LORVINOR.Android/src/Android/MainActivity.cs), in its order, after the Salesforce service that
// VelleNiaApplication.OnCreate registers before it. The project's own classes where they run here, its mocks where
// the real one is a phone SDK (remote configuration fed from settings.json, badge, Salesforce), and the host's
// stand-ins (Host*.cs) for the other phone services. settings.json also holds the device's location and where Fitbit's web API is.
using System;
using System.Collections.Generic;
using System.IO;
using LORVINOR.Core;
using LORVINOR.Core.Interfaces;
using LORVINOR.Core.Purchase;
using LORVINOR.Core.Salesforce;
using LORVINOR.DTO;
using LORVINOR.Forms;
using LORVINOR.OSDepend;
using LORVINOR.OSDepend.Mocks;
using LORVINOR.Utilities;
using Newtonsoft.Json.Linq;
using Xamarin.Essentials;

namespace LORVINOR.Host
{
    public static class HostServices
    {
        /// <summary>The settings file: settings.json beside the program unless LORVINOR_SETTINGS names another.</summary>
        public static string SettingsPath =>
            System.Environment.GetEnvironmentVariable("LORVINOR_SETTINGS") ?? Path.Combine(AppContext.BaseDirectory, "settings.json");

        /// <summary>The device's part of the settings (location, GPS, notifications, the photo library's picture).</summary>
        public static JObject Device { get; private set; }

        public static void Register()
        {
            var settings = JObject.Parse(File.ReadAllText(SettingsPath));
            Device = (JObject)settings["Device"] ?? new JObject();
            var location = Device["Location"];
            Geolocation.DeviceLocation = location == null ? null : new Location((double)location["Latitude"], (double)location["Longitude"]);
            // Fitbit's web API and sign-in page: the Fitbit stand-in's requests go where settings.json's "Fitbit" says.
            var fitbit = settings["Fitbit"];
            if (fitbit != null)
            {
                Fitbit.Api.Portable.FitbitClient.ApiBaseAddress = new Uri((string)fitbit["ApiBaseAddress"]);
                Fitbit.Api.Portable.OAuth2.OAuth2Helper.WebAuthBaseAddress = new Uri((string)fitbit["WebAuthBaseAddress"]);
            }

            // The Marketing Cloud inbox of this phone: the messages of inbox.json beside the program.
            var salesforceService = new SalesforceServiceMock();
            var inbox = Path.Combine(AppContext.BaseDirectory, "inbox.json");
            if (File.Exists(inbox))
                foreach (var message in JArray.Parse(File.ReadAllText(inbox)))
                    salesforceService.CreateInboxMessage((DateTime)message["startDate"], (string)message["subject"], (string)message["url"]);
            Dependencies.Register<ISalesforceService, SalesforceServiceMock>(salesforceService);
            var appBadgeService = new AppBadgeServiceMock();

            Dependencies.Register<IAuthenticator, HostAuthenticator>();
            Dependencies.Register<ILocalize, HostLocalize>();
            Dependencies.Register<INotificationService, HostNotificationService>();
            Dependencies.Register<INativeUIService, HostNativeUIService>();
            Dependencies.Register<Core.IPFX, GALDALINServices>();
            Dependencies.Register<ILegacyServices, LegacyServices>();
            Dependencies.Register<IGeocoder, MapBoxService>(new MapBoxService());
            Dependencies.Register<ISecureStore, XESecureStore>(new XESecureStore());
            Dependencies.Register<IDeviceGPSAvailability, HostDeviceGPSAvailability>();
            Dependencies.Register<ICaching, MonkeyCacheCaching>(new MonkeyCacheCaching("com.gymapp.cache"));
            Dependencies.Register<IRemoteConfiguration, RemoteConfigurationMock>(new RemoteConfigurationMock(
                settings["RemoteConfiguration"]?.ToObject<Dictionary<string, string>>()));
            Dependencies.Register<IFirebaseAnalytics, HostFirebaseAnalytics>();
            Dependencies.Register<IAssetUtils, HostAssetUtils>(new HostAssetUtils());
            Dependencies.Register<IKeyboardHelperService, HostKeyboardHelperService>();
            Dependencies.Register<Core.AppInbox.IAppInboxService, Core.AppInbox.AppInboxService>(
                new Core.AppInbox.AppInboxService(salesforceService: Dependencies.SalesforceService, appBadgeService: appBadgeService));
            Dependencies.Register<IAppBadgeService, AppBadgeServiceMock>(appBadgeService);
            Dependencies.Register<IShareService, HostShareService>();
            Dependencies.Register<IAppEvents, HostAppEvents>(new HostAppEvents());
            Dependencies.Register<IInAppPurchaseService, HostInAppPurchaseService>(new HostInAppPurchaseService());
            Dependencies.Register<IBarcodeService, HostBarcodeService>();
            Dependencies.Register<IWatchService, HostWatchService>();
            Dependencies.Register<IBrightnessService, HostBrightnessService>(new HostBrightnessService());
            Dependencies.Register<Core.Wearables.Interfaces.IFitbitSource, Core.Wearables.FitbitSource>();
            Dependencies.Register<IWearableInitializer, HostWearableInitializer>(new HostWearableInitializer());
            Dependencies.Register<IAppTrackingPermission, HostAppTrackingPermission>(new HostAppTrackingPermission());
            // IChromeCastService is the Android head's own interface (LORVINOR.Android), which no shared code names: nothing to register.
        }
    }
}
