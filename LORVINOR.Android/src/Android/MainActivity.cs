/*
 * Serves as the app's launcher activity. It starts Xamarin.Forms and the third-party SDKs, and
 * registers the Android service implementations before the Forms App is created. Launch intents
 * and later intents go to Marketing Cloud push navigation or to deep-link handling. The activity
 * also turns the App's orientation requests into RequestedOrientation and passes permission and
 * activity results on to the libraries and NativeUIServiceAndroid. A GoogleApiClient for App
 * Indexing is connected in OnStart and disconnected in OnStop. RegisterMockServices and OpenUri
 * are exported so Java callers can invoke them by name.
 */
using LORVINOR.Android;
using LORVINOR.Core;
using LORVINOR.Core.Interfaces;
using LORVINOR.Core.Purchase;
using LORVINOR.DTO;
using LORVINOR.Forms;
using LORVINOR.OSDepend;
using LORVINOR.OSDepend.Android;
using LORVINOR.OSDepend.Android.Salesforce;
using LORVINOR.OSDepend.Salesforce;
using LORVINOR.Utilities;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.AppIndexing;
using Android.Gms.Common.Apis;
using Android.Net;
using Android.OS;
using Android.Views;
using Com.Salesforce.Marketingcloud;
using Java.Interop;
using Newtonsoft.Json;
using Plugin.CurrentActivity;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using AndApplication = Android.App.Application;
using AndroidAppication = Android.App.Application;
using static Android.Manifest;
using static Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application;
using Permission = Android.Content.PM.Permission;
using static LORVINOR.Forms.DeepLinkUtilities;
using Plugin.PushNotification;
using Android.Runtime;

[assembly: UsesPermission(Name = Manifest.Permission.Internet)]
[assembly: UsesPermission(Name = Manifest.Permission.WriteExternalStorage)]
[assembly: UsesPermission(Name = Manifest.Permission.Camera)]
namespace LORVINOR.Android
{
    // The first filter uses AutoVerify and accepts https links only under the /mobile path
    // prefixes. The other filters accept any path on their hosts, plus the custom
    // com.gymapp.mobile scheme. SingleTask launch mode sends a link that arrives while the app is
    // running to OnNewIntent instead of opening a second instance. Declaring orientation and
    // screen size changes keeps the activity from being recreated on rotation.
    [IntentFilter(new[] { Intent.ActionView },
       Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
       DataScheme = "https",
       DataPathPrefixes = new[] { "/mobile", "/mobile/" },
       DataHost = "app.gymapp.example",
       AutoVerify = true)]
    [IntentFilter(new[] { Intent.ActionView },
       Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
       DataScheme = "https",
       DataHost = "gymapp.app-link.example"
    )]
    [IntentFilter(new[] { Intent.ActionView },
       DataScheme = "com.gymapp.mobile",
       Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }
    )]
    [IntentFilter(new[] { Intent.ActionView },
       Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
       DataScheme = "https",
       DataHost = "gymapp-alternate.app-link.example"
    )]
    [IntentFilter(new[] { Intent.ActionView },
       Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
       DataScheme = "https",
       DataHost = "gymapp.test-app-link.example"
   )]
    [Activity(Label = "Gym App",
        Icon = "@mipmap/pf_launcher",
        MainLauncher = true,
        RoundIcon = "@mipmap/pf_launcher_round",
        LaunchMode = LaunchMode.SingleTask,
        ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize,
        Theme = "@style/MyTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] { Intent.ActionView },
     Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
     DataScheme = "https",
     DataHost = "gymapp-alternate.test-app-link.example"
 )]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        // Built in OnCreate, connected in OnStart and disconnected in OnStop.
        GoogleApiClient _client;

        // Portrait locks the activity upright, and AllButUpsideDown maps to User, which follows
        // the user's rotation setting. Any other requested value leaves the current orientation as
        // it is.
        private void FormsApp_OrientationChangeRequest(object sender, Core.EventArg<OrientationRequestArgs> e)
        {
            var requestedOrientation = e.Data.RequestedOrientation;

            switch (requestedOrientation)
            {
                case Orientation.Portrait:
                    RequestedOrientation = ScreenOrientation.Portrait;
                    break;
                case Orientation.AllButUpsideDown:
                    RequestedOrientation = ScreenOrientation.User;
                    break;
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            Logger.Current.Trace("MainActivity.OnCreate");
            // Both layouts are set before base.OnCreate so that Forms picks them up when it builds
            // its tab bar and toolbar.
            Xamarin.Forms.Platform.Android.FormsAppCompatActivity.TabLayoutResource = Resource.Layout.Tabbar;
            Xamarin.Forms.Platform.Android.FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;

            Logger.Current.Debug("MainActivity -> OnCreate Intent.Extras : " + Intent?.Extras?.AsPrintableString());
            // Services are registered before base.OnCreate and before the App is constructed, so
            // anything the App resolves while it starts finds these implementations.
            RegisterIoCDependencies();
            base.OnCreate(bundle);

            Acr.UserDialogs.UserDialogs.Init(() => this);
            // Forms.SetFlags must be called before Forms.Init below, or the experimental Shapes
            // and Brush features stay disabled.
            global::Xamarin.Forms.Forms.SetFlags("Shapes_Experimental", "Brush_Experimental");
            Xamarin.Essentials.Platform.Init(this, bundle);
            FormsWebViewRenderer.Initialize();
            global::Xamarin.Forms.Forms.Init(this, bundle);
            CrossCurrentActivity.Current.Init(this, bundle);
            global::ZXing.Net.Mobile.Forms.Android.Platform.Init();
            global::ZXing.Mobile.MobileBarcodeScanner.Initialize(Application);
            global::Com.Mapbox.Mapboxsdk.Mapbox.GetInstance(this, Core.Environment.MapboxApiKey);

            global::ContextMenu.Droid.ContextMenuViewRenderer.Preserve();

            // The App is created only after every platform Init call above has run.
            App application = new App();
            LoadApplication(application);

            _client = new GoogleApiClient.Builder(this).AddApi(global::Android.Gms.AppIndexing.AppIndex.API).Build();

            PushNotificationManager.ProcessIntent(this, Intent, true);

            // The handler is attached after LoadApplication, so it only receives requests raised
            // after this point.
            application.OrientationChangeRequest += FormsApp_OrientationChangeRequest;

            global::Lottie.Forms.Droid.AnimationViewRenderer.Init();

            // Resize makes the window shrink when the soft keyboard opens, which keeps focused
            // inputs visible.
            App.Current?.On<global::Xamarin.Forms.PlatformConfiguration.Android>()
                .UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);

            global::FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);

            BranchIOWrapper.Instance.Initialize(this);

            // Handle deep linking. 
            HandleIntentUriIfProvided(Intent);

            // Runs last, after the App has loaded and any deep link has been handled.
            ForceNotFullscreen();
        }

        // Some services are registered by type and others with a prebuilt instance. AppEvents,
        // InAppPurchaseService, BrightnessService and ChromeCastService each receive this activity
        // and keep a reference to it.
        private void RegisterIoCDependencies()
        {
            Dependencies.Register<IAuthenticator, AuthenticatorAndroidAuth0>();
            Dependencies.Register<ILocalize, LocalizeAndroid>();
            Dependencies.Register<INotificationService, NotificationServiceAndroid>();
            Dependencies.Register<INativeUIService, NativeUIServiceAndroid>();
            Dependencies.Register<Core.IPFX, GALDALINServices>();
            Dependencies.Register<ILegacyServices, LegacyServices>();
            Dependencies.Register<IGeocoder, MapBoxService>(new MapBoxService());
            Dependencies.Register<ISecureStore, XESecureStore>(new XESecureStore());
            Dependencies.Register<IDeviceGPSAvailability, DeviceGPSAvailabilityAndroid>();
            Dependencies.Register<ICaching, MonkeyCacheCaching>(new MonkeyCacheCaching(applicationId: "com.gymapp.cache"));
            Dependencies.Register<IRemoteConfiguration, FirebaseRemoteConfiguration>(new FirebaseRemoteConfiguration());
            Dependencies.Register<IFirebaseAnalytics, FirebaseAnalyticsAndroid>();
            Dependencies.Register<IAssetUtils, AssetUtils>(new AssetUtils());
            Dependencies.Register<IKeyboardHelperService, KeyboardHelperServiceAndroid>();
            // The inbox service is built on the SalesforceService and AppBadgeService singletons.
            Dependencies.Register<Core.AppInbox.IAppInboxService, Core.AppInbox.AppInboxService>(
                new Core.AppInbox.AppInboxService(salesforceService: SalesforceService.Instance, appBadgeService: AppBadgeService.Instance));
            // This registers the same AppBadgeService.Instance that the inbox service holds, so
            // badge consumers and the inbox share one object.
            Dependencies.Register<IAppBadgeService, AppBadgeService>(AppBadgeService.Instance);
            Dependencies.Register<IShareService, ShareService>();
            Dependencies.Register<IAppEvents, AppEvents>(new AppEvents(this));
            Dependencies.Register<IInAppPurchaseService, InAppPurchaseService>(new InAppPurchaseService(this));
            Dependencies.Register<IBarcodeService, BarcodeService>();
            Dependencies.Register<IWatchService, WatchService>();
            Dependencies.Register<IBrightnessService, BrightnessService>(new BrightnessService(this));
            Dependencies.Register<Core.Wearables.Interfaces.IFitbitSource, Core.Wearables.FitbitSource>();
            Dependencies.Register<IWearableInitializer, WearableInitializer>(new WearableInitializer());
            Dependencies.Register<IAppTrackingPermission, AppTrackingPermission>(new AppTrackingPermission());
            Dependencies.Register<OSDepend.Android.ChromeCast.IChromeCastService, OSDepend.Android.ChromeCast.ChromeCastService>(new OSDepend.Android.ChromeCast.ChromeCastService(this));
        }

        [Export]
        public void RegisterMockServices(string jsonOptions)
        {
            // The parsed options go only to MockServices. The remote configuration mock receives
            // null, and the other mocks take no arguments.
            var options = JsonConvert.DeserializeObject<InitializationOptions>(jsonOptions);

            Dependencies.Register<IAuthenticator, AuthenticatorMock>();
            Dependencies.Register<Core.IPFX, MockServices>(new MockServices(options));
            Dependencies.Register<IGeocoder, MockGeocoder>(new MockGeocoder());
            Dependencies.Register<IFeatureAvailability, FeatureAvailabilityMock>();
            Dependencies.Register<IRemoteConfiguration, RemoteConfigurationMock>(new RemoteConfigurationMock(null));
        }

        protected override void OnNewIntent(Intent intent)
        {
            Logger.Current.Trace("MainActivity.OnNewIntent");
            Logger.Current.Debug("MainActivity -> OnCreate bundle : " + intent?.Extras?.AsPrintableString());
            // Replacing Intent means later reads of the Intent property see this intent instead of
            // the one that launched the activity.
            Intent = intent;
            base.OnNewIntent(intent);

            // The notification integration can also launch the app, but it has no extra. Only trigger if this was not that.
            if (Intent.HasExtra("IsLogin"))
            {
                // Do nothing...This is just closing the browser after a login.
            }
            else if (Intent.HasExtra("IsMigratingUser"))
            {
                // A migration intent only notifies the App and never goes through deep-link
                // handling.
                App.Current?.NotifyUserMigrationInitiated();
            }
            else
            {
                HandleIntentUriIfProvided(intent);
            }
        }

        // The checks run in order: a Marketing Cloud push first, which is also tracked in
        // analytics, then extras with a non-empty InAppUrl, and finally the intent's data URI as a
        // deep link. For example, an intent with an empty InAppUrl and a data URI ends up as a
        // deep link.
        private void HandleIntentUriIfProvided(Intent intent)
        {
            var uri = intent?.Data;
            Logger.Current.Trace("HandleIntentUriIfProvided");

            // Handle push notification navigation from Marketing Cloud SDK
            var intentData = intent?.Extras?.AsUserInfoDictionary();
            if (intentData != null)
            {
                if (SalesforceServiceBase.IsMarketingCloudPushNotification(intentData))
                {
                    Core.Analytics.Current.TrackAnalyticsNotificationOpened(intentData);
                    ProcessSalesforcePushNotificationNavigation(intentData);
                    return;
                }
                // An InAppUrl that is missing, null or empty falls through to the deep-link check
                // below.
                if (intentData.ContainsKey("InAppUrl"))
                {
                    if (!string.IsNullOrEmpty(intentData["InAppUrl"]?.ToString()))
                    {
                        ProcessSalesforcePushNotificationNavigation(intentData);
                        return;
                    }
                }
            }
                
            // Otherwise, handle deep-linking navigation if this app was launched with a deep-link.
            if (uri != null)
            {
                // The URI is wrapped as a LinkIntent and handed to HandleDeepLink, which comes
                // from the static DeepLinkUtilities import.
                var intentLink = new LinkIntent(uri.ToString());
                HandleDeepLink(intentLink);           
            }
        }

        public override void OnRequestPermissionsResult(
            int requestCode,
            string[] permissions,
            [GeneratedEnum] Permission[] grantResults)
        {
            // ZXing and Essentials each receive the result so that the permission requests they
            // started can complete, and then the base class handles it.
            ZXing.Net.Mobile.Android.PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        // The request code selects the handler: image picks pass the result code and data, and
        // camera captures pass only the result code. Any other code is handled only by the base
        // class.
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == NativeUIServiceAndroid.PickImageId)
            {
                NativeUIServiceAndroid.OnResult(requestCode, resultCode, data);
            }
            else if (requestCode == NativeUIServiceAndroid.OpenCameraId)
            {
                NativeUIServiceAndroid.OnResult(resultCode);
            }
        }

        [Export]
        public void OpenUri(string uri)
        {
            // Does nothing when no IDeviceService is registered.
            if (Dependencies.CanResolve<IDeviceService>())
            {
                Dependencies.DeviceService.OpenWithDefaultBrowser(uri);
            }
        }

        string app_url
        {
            get
            {
                // The package name is inserted into the app_url resource string as its {0}
                // placeholder.
                return string.Format(Resources.GetString(Resource.String.app_url), Core.Environment.AndroidPackageName);
            }
        }

        global::Android.Gms.AppIndexing.Action _action
        {
            get
            {
                // Each access builds a new schema.org ViewAction from the same resources, so
                // StartAsync and EndAsync receive separate but matching actions.
                return global::Android.Gms.AppIndexing.Action.NewAction(
                            "http://schema.org/ViewAction",
                            Resources.GetString(Resource.String.action_title),
                            global::Android.Net.Uri.Parse(Resources.GetString(Resource.String.action_uri)),
                            global::Android.Net.Uri.Parse(app_url)
                            );
            }
        }
        // Being async void, any exception from StartAsync cannot reach a caller. The client is
        // connected before the indexing session starts.
        protected override async void OnStart()
        {
            base.OnStart();

            _client?.Connect();

            await AppIndex.AppIndexApi.StartAsync(_client, _action);
        }
        protected override async void OnStop()
        {
            base.OnStop();

            // The indexing session is ended while the client is still connected, and then the
            // client is disconnected.
            await AppIndex.AppIndexApi.EndAsync(_client, _action);

            _client?.Disconnect();
        }

        /// <summary>
        /// Leaves fullscreen mode (which may still be active, e.g. after the video player), so that
        /// the status bar is not covered when the device is rotated.
        /// </summary>
        private void ForceNotFullscreen()
        {
            Window.AddFlags(WindowManagerFlags.ForceNotFullscreen);
            Window.ClearFlags(WindowManagerFlags.Fullscreen);  // no full screen this time
        }
    }
}
