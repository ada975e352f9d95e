/*
 * Static accessors for the services in Dependencies: four read its named properties and three
 * resolve by interface through Dependencies.Get. Nothing is stored here, so each call returns
 * whatever Dependencies gives at that moment.
 */
using LORVINOR.Core;
using LORVINOR.Core.AnalyticsService;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The services a page hands to its view model, as registered in Dependencies.
    /// </summary>
    public static class FuncHelper
    {
        /// <summary>
        /// The name refers to the backend, while the returned type is IPFX.
        /// </summary>
        public static IPFX BffGALDALIN() => Dependencies.GALDALINServices;

        public static IUserManager UserManager() => Dependencies.UserManager;

        public static IFeatureAvailability FeatureAvailability() => Dependencies.FeatureAvailability;

        public static ILocalizationService LocalizationService() => Dependencies.LocalizationService;

        public static IAmenitiesService AmenitiesService() => Dependencies.Get<IAmenitiesService>();

        public static IDeviceService DeviceService() => Dependencies.Get<IDeviceService>();

        public static IAnalyticsService AnalyticsService() => Dependencies.Get<IAnalyticsService>();
    }
}
