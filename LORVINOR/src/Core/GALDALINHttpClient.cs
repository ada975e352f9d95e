/*
 * An HttpClient that gets its default headers and timeout at construction, either over the default
 * handler or over a supplied DelegatingHandler. Both constructors go through InitializeHeaders.
 * Holders of IHeaderManageable can later replace a header with AddOrUpdateDefaultRequestHeader.
 */
using System;
using System.Linq.Expressions;
using System.Net.Http;
using Xamarin.Essentials;

namespace LORVINOR.Core
{
    public class GALDALINHttpClient : HttpClient, IHeaderManageable
    {
        private int acceptVersion = 8;

        public GALDALINHttpClient(bool isUnitTesting = false)
        {
            InitializeHeaders(isUnitTesting);
        }

        public GALDALINHttpClient(DelegatingHandler handler, bool isUnitTesting = false)
            : base(handler)
        {
            InitializeHeaders(isUnitTesting);
        }

        private void InitializeHeaders(bool isUnitTesting)
        {
            // When unit testing, the timeout is fixed at 60 seconds and app configuration is not
            // read; the app version and platform headers are also left out.
            int clientTimeoutInSeconds = isUnitTesting ? 60 : AppConfiguration.Current.Get(x => x.Settings.GALDALINHttpClientTimeoutInSeconds);
            
            bool crossProductionRouter = !isUnitTesting;

            // extra header properties for readability
            DefaultRequestHeaders.Add("User-Agent", Environment.UserAgent);
            DefaultRequestHeaders.Add("Accept-Version", acceptVersion.ToString());
            if (crossProductionRouter)
            {
                DefaultRequestHeaders.Add("Mobile-App-Version", AppInfo.VersionString);
                DefaultRequestHeaders.Add("Mobile-App-Platform", DeviceInfo.Platform.ToString());
            }

            Timeout = TimeSpan.FromSeconds(clientTimeoutInSeconds);
        }

        public void AddOrUpdateDefaultRequestHeader(string name, string value)
        {
            // Removing first makes this a replace, because Add alone would give an existing header
            // a second value; removing an absent name has no effect.
            DefaultRequestHeaders.Remove(name);
            DefaultRequestHeaders.Add(name, value);
        }
    }
}
