/*
 * Resolves the service host URLs, preferring a value from app configuration. When the configured
 * value is null, empty or only whitespace, it falls back to the built-in Environment default.
 */
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public class HostService : IHostService
    {
        public string GetBaseUlrHost()
        {
            var url = AppConfiguration.Current.Get(x => x.Settings.BaseHost);
            
            if (string.IsNullOrWhiteSpace(url))
            {
                return Environment.GALDALINMobileServiceBaseURL;
            }

            return url ;
        }

        public string GetCdeHostUlr()
        {
            var url = AppConfiguration.Current.Get(x => x.Settings.CdeHost);

            if (!string.IsNullOrWhiteSpace(url))
            {
                return url;
            }

            return Environment.GALDALINMobileServiceCdeURL;
        }
    }
}
