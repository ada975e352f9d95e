/*
 * Builds and caches the app-wide configuration. On first read of Current, fresh ClientDeprecation,
 * Settings and FeatureToggles objects are filled by RemoteConfigMappingAttribute from remote
 * values and attribute defaults. That instance is reused until Current is set again or a
 * successful GetLatest fetch rebuilds it. Typed reads go through the Get overloads, which check
 * per-user extended properties through ExtendedPropertyProvider before using these objects.
 * GetPropertyValue reads a Settings property by name through reflection.
 */
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Essentials;

namespace LORVINOR.Core
{
    /// <summary>
    /// Current app configuration.
    /// </summary>
    public partial class AppConfiguration : IAppConfiguration, IConfigurationProperties
    {
        /// <summary>
        /// Cached configuration, built lazily by Current and replaced directly when a remote fetch
        /// succeeds.
        /// </summary>
        private static IAppConfiguration current = null;
        /// <summary>
        /// Key-value store keys for the time and build string of the last successful remote fetch;
        /// a build string that differs from the stored one shortens the next fetch interval to one
        /// second.
        /// </summary>
        private static readonly string LastFetchTimestampKey = "AppConfiguration.LastRemoteFetchUtcTimestamp";
        private static readonly string LastFetchBuildStringKey = "AppConfiguration.LastRemoteFetchBuildString";
        /// <summary>
        /// Fetch shared by overlapping GetLatest calls; a new one starts only once the previous
        /// task has completed.
        /// </summary>
        private static Task<bool> FetchConfigTask;

        /// <summary>
        /// Resolves values for the Get overloads, preferring per-user extended properties over this
        /// instance's own values.
        /// </summary>
        private readonly ExtendedPropertyProvider propertyProvider;

        private AppConfiguration()
        {
            propertyProvider = new ExtendedPropertyProvider();
        }

        /// <summary>
        /// The current configuration, built from local defaults plus remote config on first use.
        /// </summary>
        public static IAppConfiguration Current
        {
            get
            {
                // Built on the first read; later reads return the same instance until it is
                // replaced.
                if (current == null)
                {
                    current = CalculateConfigFromLocalDefaultsPlusRemoteConfig();
                }

                return current;
            }
            internal set
            {
                current = value;
            }
        }

        public Settings Settings { get; set; }

        public ClientDeprecation ClientDeprecation { get; set; }

        public (bool PropertyFound, object Value) GetPropertyValue(string propName)
        {
            // Public property of Settings matched by exact name; an unknown name gives (false,
            // null), while a found property holding null gives (true, null).
            PropertyInfo propertyInfo = typeof(Settings).GetProperty(propName);
            if (propertyInfo != null)
            {
                object result = propertyInfo.GetValue(Settings);
                return (PropertyFound: true, result);
            }

            return (PropertyFound: false, null);
        }

        internal FeatureToggles FeatureToggles { get; set; }

        private static AppConfiguration CalculateConfigFromLocalDefaultsPlusRemoteConfig()
        {
            var configuration = new AppConfiguration
            {
                ClientDeprecation = new ClientDeprecation(),
                Settings = new Settings(),
                FeatureToggles = new FeatureToggles()
            };

            // Each property of these objects carries a RemoteConfigMapping attribute with a
            // default and a MappingPath key, as ClientDeprecation shows.
            RemoteConfigMappingAttribute.LoadRemoteConfigsAndDefaults(configuration.ClientDeprecation);
            RemoteConfigMappingAttribute.LoadRemoteConfigsAndDefaults(configuration.Settings);
            RemoteConfigMappingAttribute.LoadRemoteConfigsAndDefaults(configuration.FeatureToggles);

            return configuration;
        }
    }
}
