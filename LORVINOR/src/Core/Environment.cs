/*
 * Exposes the build's environment values as static read-only properties, each evaluated afresh on
 * every read. Names and the build tag come straight from Secrets, while the rest go through
 * FromSettings, which consults the remote configuration only when the dependency container can
 * resolve it. A property read before that registration returns an empty string, and a later read
 * of the same property can return the configured value.
 */
using LORVINOR.Core.Interfaces;

namespace LORVINOR.Core
{
    /// <summary>
    /// Build-time values. Names and tags come from Secrets (the environment's name from the remote
    /// configuration when it names one, as a build for that environment carries it); values that
    /// point at a server (sign-in, GALDALIN hosts, referral link) and the keys this build does not
    /// carry come from the remote configuration under "Environment_" + the member name, and are
    /// empty when it has none.
    /// </summary>
    public static class Environment
    {
        /// <summary>
        /// FromSettings never yields null, so reading Length is safe here. An empty or missing
        /// "Environment_EnvironmentName" falls back to Secrets.SeedName, while SeedName below
        /// always returns the Secrets value.
        /// </summary>
        public static string EnvironmentName => FromSettings(nameof(EnvironmentName)) is var name && name.Length > 0 ? name : Secrets.SeedName;

        public static string SeedName => Secrets.SeedName;

        public static string BuildTag => Secrets.BuildTag;

        /// <summary>
        /// For a build tag of "b1" this reads "LORVINOR (b1)".
        /// </summary>
        public static string UserAgent => "LORVINOR (" + Secrets.BuildTag + ")";

        public static string Auth0Domain => FromSettings(nameof(Auth0Domain));

        public static string Auth0AccessTokenUrl => FromSettings(nameof(Auth0AccessTokenUrl));

        public static string Auth0PasswordResetUrl => FromSettings(nameof(Auth0PasswordResetUrl));

        public static string Auth0Audience => FromSettings(nameof(Auth0Audience));

        public static string Auth0AuthorizationFlowClientId => FromSettings(nameof(Auth0AuthorizationFlowClientId));

        public static string Auth0LoginRedirectUrl => FromSettings(nameof(Auth0LoginRedirectUrl));

        public static string Auth0ClientCredentialClientId => FromSettings(nameof(Auth0ClientCredentialClientId));

        public static string Auth0ClientCredentialClientSecret => FromSettings(nameof(Auth0ClientCredentialClientSecret));

        /// <summary>
        /// The ?? falls back only on null. A configured override that is an empty string is
        /// therefore returned as it is, and the remote setting is not consulted.
        /// </summary>
        public static string Auth0ConnectionName => AppConfiguration.Current.Get(x => x.Settings.OverrideAuth0ConnectionName) ?? FromSettings(nameof(Auth0ConnectionName));

        public static string GALDALINMobileServiceBaseURL => FromSettings(nameof(GALDALINMobileServiceBaseURL));

        public static string GALDALINMobileServiceCdeURL => FromSettings(nameof(GALDALINMobileServiceCdeURL));

        /// <summary>
        /// Follows the same override rule as Auth0ConnectionName: any non-null OverrideReferralUrl
        /// wins over "Environment_ReferralURL".
        /// </summary>
        public static string ReferralURL => AppConfiguration.Current.Get(x => x.Settings.OverrideReferralUrl) ?? FromSettings(nameof(ReferralURL));

        public static string MapboxApiKey => FromSettings(nameof(MapboxApiKey));

        public static string MapboxApiBaseURL => FromSettings(nameof(MapboxApiBaseURL));

        public static string FitbitClientId => FromSettings(nameof(FitbitClientId));

        public static string FitbitApiSecret => FromSettings(nameof(FitbitApiSecret));

        public static string BillingInfoKey => FromSettings(nameof(BillingInfoKey));

        public static string RealmEncryptionSalt => FromSettings(nameof(RealmEncryptionSalt));

        public static string AppCenterAndroidAppSecret => FromSettings(nameof(AppCenterAndroidAppSecret));

        public static string AppCenteriOSAppSecret => FromSettings(nameof(AppCenteriOSAppSecret));

        public static string AndroidPackageName => FromSettings(nameof(AndroidPackageName));

        public static string BranchIOKey => FromSettings(nameof(BranchIOKey));

        public static string MCAppId => FromSettings(nameof(MCAppId));

        public static string MCAccessToken => FromSettings(nameof(MCAccessToken));

        public static string MCSenderId => FromSettings(nameof(MCSenderId));

        public static string MCMID => FromSettings(nameof(MCMID));

        public static string MCServerUrl => FromSettings(nameof(MCServerUrl));

        private static string FromSettings(string name)
        {
            var remoteConfiguration = Dependencies.CanResolve<IRemoteConfiguration>() ? Dependencies.RemoteConfiguration : null;
            // For MapboxApiKey the key looked up is "Environment_MapboxApiKey". A null from
            // GetString becomes string.Empty, so no value built from FromSettings is null.
            return remoteConfiguration?.GetString("Environment_" + name) ?? string.Empty;
        }
    }
}
