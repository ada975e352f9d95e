/*
 * Gives the rest of the app static access to platform and core services held in the TinyIoC
 * current container. Each property calls Get, which resolves from TinyIoCContainer.Current on
 * every read. Register, RegisterLazy and TearDownAndUnregisterImplementation change that same
 * container, so a read after a change sees the new registration. Most properties let a resolution
 * failure propagate as an exception. Four return null instead: FirebaseAnalytics by catching the
 * exception, and UserManager, FailedRequestManager and WearablesService by checking CanResolve.
 * Services behind the throwing properties must be registered before they are first read.
 */
using LORVINOR.OSDepend;
using LORVINOR.OSDepend.Salesforce;
using LORVINOR.Utilities;
using TinyIoC;
using LORVINOR.APIProxy.GALDALIN;
using LORVINOR.Core.AppInbox;
using LORVINOR.Core.Interfaces;
using LORVINOR.Core.Purchase;
using LORVINOR.Core.Salesforce;
using LORVINOR.Core.Essentials;
using LORVINOR.Core.Wearables.Interfaces;
using LORVINOR.DTO;
using System;

namespace LORVINOR.Core
{
    /// <summary>
    /// Static access to services registered in the TinyIoC current container; each property
    /// resolves again on every read, and nothing is stored here.
    /// </summary>
    public class Dependencies
    {
        public static IStateMachine StateMachine
        {
            get
            {
                // Resolve throws when nothing is registered; only the properties that call
                // CanResolve or catch return null instead.
                return Get<IStateMachine>();
            }
        }

        public static IAuthenticator Authentication
        {
            get { return Get<IAuthenticator>(); }
        }

        public static IRemoteConfiguration RemoteConfiguration
        {
            get { return Get<IRemoteConfiguration>(); }
        }

        public static IFirebaseAnalytics FirebaseAnalytics
        {
            get
            {
                // Any resolution failure is swallowed, so callers must handle a null analytics
                // service.
                try
                {
                    // The catch takes any exception type raised by Resolve, not only the one for a
                    // missing registration, so every failure looks the same to the caller.
                    return Get<IFirebaseAnalytics>();
                }
                catch (Exception)
                {
                    return null;
                }
                
            }
        }

        public static IFeatureAvailability FeatureAvailability
        {
            get
            {
                return Get<IFeatureAvailability>();
            }
        }

        public static INativeBrowserService NativeBrowser
        {
            get { return Get<INativeBrowserService>(); }
        }

        public static INativeUIService NativeUIService
        {
            get { return Get<INativeUIService>(); }
        }

        /// <summary>
        /// The failed-request manager finds retry methods by name on the runtime type of whatever
        /// this resolves, so the registered IPFX implementation decides which method names can be
        /// retried.
        /// </summary>
        public static IPFX GALDALINServices
        {
            get { return Get<IPFX>(); }
        }

        public static IDeviceGPSAvailability DeviceGPSAvailability
        {
            get { return Get<IDeviceGPSAvailability>(); }
        }

        public static IGeocoder Geocoder
        {
            get { return Get<IGeocoder>(); }
        }

        public static ILocalize Localize
        {
            get { return Get<ILocalize>(); }
        }

        public static INotificationService NotificationService
        {
            get { return Get<INotificationService>(); }
        }

        public static IKeyboardHelperService KeyboardHelperService
        {
            get { return Get<IKeyboardHelperService>(); }
        }

        public static ISecureStore SecureStore
        {
            get { return Get<ISecureStore>(); }
        }

        public static IAssetUtils AssetUtils
        {
            get { return Get<IAssetUtils>(); }
        }

        /// <summary>
        /// Gets the Caching service implementation.
        /// </summary>
        /// <value>The caching.</value>
        public static ICaching Caching
        {
            get
            {
                // GALDALINFailedRequestManager reads this service in its constructor and on every
                // save of its queue. ICaching must therefore be registered before that manager is
                // created.
                return Get<ICaching>();
            }
        }

        public static IUserManager UserManager
        {
            get
            {
                // Returns null while no user manager is registered, so callers must check before
                // use.
                return CanResolve<IUserManager>() ? Get<IUserManager>() : null;
            }
        }

        public static ILegacyServices LegacyServices
        {
            get { return Get<ILegacyServices>(); }
        }

        /// <summary>
        /// This entry is a concrete class rather than an interface. Because it implements
        /// IDisposable and owns a timer, TearDownAndUnregisterImplementation can stop it.
        /// </summary>
        public static GALDALINFailedRequestManager FailedRequestManager
        {
            get
            {
                // Returns null until the manager is registered, so retries cannot be queued before
                // then.
                return CanResolve<GALDALINFailedRequestManager>() ? Get<GALDALINFailedRequestManager>() : null;
            }
            
        }

        public static ISalesforceService SalesforceService
        {
            get { return Get<ISalesforceService>(); }
        }

        public static IAppInboxService AppInboxService
        {
            get { return Get<IAppInboxService>(); }
        }

        public static IAppBadgeService AppBadgeService
        {
            get { return Get<IAppBadgeService>(); }
        }


        public static IShareService ShareService
        {
            get { return Get<IShareService>(); }
        }

        public static IAppEvents AppEvents
        {
            get { return Get<IAppEvents>(); }
        }

        public static IDeepLinkService DeepLinkService
        {
            get { return Get<IDeepLinkService>(); }
        }


        public static IExtendedPropertyService ExtendedPropertyService
        {
            get { return Get<IExtendedPropertyService>(); }
        }

        public static IBrightnessService BrightnessService
        {
            get { return Get<IBrightnessService>(); }
        }

        public static IBffRemoteXamlService BffRemoteXamlService
        {
            get { return Get<IBffRemoteXamlService>(); }
        }
        public static IInAppPurchaseService InAppPurchaseService
        {
            get { return Get<IInAppPurchaseService>(); }
        }

        /// <summary>
        /// Written as an expression body but behaves like the other unguarded properties, so it
        /// throws when nothing is registered.
        /// </summary>
        public static ILocalizationService LocalizationService
            => Get<ILocalizationService>();

        public static IWearablesService WearablesService
        {
            get
            {
                // Null when wearables are not registered, for example on builds without them.
                return CanResolve<IWearablesService>() ? Get<IWearablesService>() : null;
            }
        }

        /// <summary>
        /// Unlike WearablesService, this has no CanResolve guard. It throws on builds where the
        /// initializer is not registered.
        /// </summary>
        public static IWearableInitializer WearableInitializer
        {
            get { return Get<IWearableInitializer>(); }
        }

        public static IBarcodeService BarcodeService
        {
            get { return Get<IBarcodeService>(); }
        }

        public static IEssentialsService EssentialsService
        {
            get { return Get<IEssentialsService>(); }
        }

        /// <summary>
        /// Also unguarded, so callers on builds without this source must check CanResolve
        /// themselves before reading it.
        /// </summary>
        public static IFitbitSource FitbitSource
        {
            get { return Get<IFitbitSource>(); }
        }


        public static IDeviceService DeviceService
        {
            get { return Get<IDeviceService>(); }
        }

        public static IInClubJoinHelper InClubJoin
        {
            get { return Get<IInClubJoinHelper>(); }
        }

        /// <summary>
        /// Whether repeated calls return the same object depends on how the type was registered,
        /// not on this method. It adds no caching or null handling of its own.
        /// </summary>
        public static RegisterType Get<RegisterType>()
            where RegisterType : class
        {
            return TinyIoCContainer.Current.Resolve<RegisterType>();
        }

        /// <summary>
        /// The constraint makes RegisterImplementation derive from RegisterType, so a mismatched
        /// pair fails at compile time. The returned options let the caller change the
        /// registration's lifetime afterwards.
        /// </summary>
        public static TinyIoCContainer.RegisterOptions Register<RegisterType, RegisterImplementation>(RegisterImplementation instance = null)
            where RegisterType : class
            where RegisterImplementation : class, RegisterType
        {
            // Given an instance, it is registered as that object; otherwise the container builds
            // the implementation type itself.
            return instance != null ?
                        TinyIoCContainer.Current.Register<RegisterType, RegisterImplementation>(instance) :
                        TinyIoCContainer.Current.Register<RegisterType, RegisterImplementation>();
        }

        public static TinyIoCContainer.RegisterOptions RegisterLazy<RegisterType>(Func<RegisterType> factory)
           where RegisterType : class
        {
            // Each resolve calls the factory,
            // so the factory result is not stored by this wrapper.
            return TinyIoCContainer.Current.Register<RegisterType>((s, p) =>
            {
                // The container and parameter arguments passed in are ignored. An exception from
                // the factory surfaces through Resolve, so the matching property throws as well.
                return factory();
            });
        }

        public static void TearDownAndUnregisterImplementation<RegisterType>()
            where RegisterType : class, IDisposable
        {
            // Disposes the resolved instance before unregistering; for non-singleton registrations
            // this may be a new instance rather than the one in use.
            if (TinyIoCContainer.Current.CanResolve<RegisterType>())
            {
                // Dispose runs before Unregister. If Dispose throws, the registration stays in
                // place and later reads still resolve it.
                TinyIoCContainer.Current.Resolve<RegisterType>().Dispose();
                TinyIoCContainer.Current.Unregister<RegisterType>();
            }
        }

        /// <summary>
        /// Lets callers probe for a registration without the exception Get would raise. The guarded
        /// properties above use it so they can return null.
        /// </summary>
        public static bool CanResolve<RegisterType>()
            where RegisterType : class
        {
            return TinyIoCContainer.Current.CanResolve<RegisterType>();
        }
    }
}
