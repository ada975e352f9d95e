/*
 * Wraps the Mapbox web API for map styles, forward geocoding and address prediction, sending each
 * call through the shared cache so repeat requests within the configured lifespan can be answered
 * without a network hit. Every method builds a cache key from a fixed prefix plus its inputs, then
 * hands the cache a delegate that performs the HTTP GET and deserializes the JSON. It then
 * inspects the response object the cache returns. On an error the method logs it, reports it to
 * analytics and returns null instead of throwing, so callers must handle a null result.
 */
using System;
using Naxam.Controls.Forms;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;
using MonkeyCache;
using System.Collections.Generic;
using LORVINOR.Utilities;
using LORVINOR.Models;
using System.Linq.Expressions;
using LORVINOR.DTO;

namespace LORVINOR.Core
{
	public class MapBoxService : IGeocoder
	{
        static readonly string GeocodeCachePrefix = "LORVINOR.MapBox.Gecode";
        static readonly string CachePrefix = "LORVINOR.MapBox.Style";

        static string geocodeBaseURL => baseURL + "geocoding/v5/mapbox.places/";

        /// <summary>
        /// Evaluated on every access, so a non-empty MapboxApiBaseURL in Environment overrides the
        /// default endpoint; the override must end with a slash because paths are appended to it
        /// directly.
        /// </summary>
        static string baseURL => string.IsNullOrEmpty(Environment.MapboxApiBaseURL) ? "https://api.mapbox.com/" : Environment.MapboxApiBaseURL;

        [Obsolete("Not used. Possible can be used for debug or will removed")]
        public static async Task<MapStyle[]> GetAllStyles(string accessToken, string username)
		{
			string CacheKey = $"{CachePrefix}.{username}";

			// Keyed per username only, so all styles of one account share a single cache entry.
			var scheduledResponse = await Dependencies.Caching.Get<MapStyle[]>(MonkeyCacheCaching.GetCacheKey(CacheKey, typeof(MapStyle[]), 1), async () =>
			{
                // The buffer limit makes reading a response body larger than 256000 bytes fail
                // with an exception rather than return a partial body.
                var client = new HttpClient { MaxResponseContentBufferSize = 256000};
				using (client)
				{
                    var urlBase = baseURL + "styles/v1/{0}?access_token={1}";
                    var url = new Uri(string.Format(urlBase, username, accessToken));
                    var responseMessage = await client.GetAsync(url);

					if (responseMessage.IsSuccessStatusCode)
					{
						var content = await responseMessage.Content.ReadAsStringAsync();

						return JsonConvert.DeserializeObject<MapStyle[]>(content);
					}

					// Non-success statuses become an exception inside the delegate, so no
					// deserialized value is returned for them.
					throw new Exception("Mapbox style error status code: " + responseMessage.StatusCode);
				}
			}, TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.MapBoxStyleLifespanInMinutes)));


			if (scheduledResponse.Error != null)
			{
				Logger.Current.Error(scheduledResponse.Error);
				Analytics.Current.TrackException(scheduledResponse.Error);

				return null;
			}

			return scheduledResponse.Data;
		}

        public static async Task<MapStyle> GetStyle(string accessToken, string username, string style_id)
		{
			// Key includes both username and style id, so each style is cached on its own, e.g.
			// "LORVINOR.MapBox.Style.user.light-v9".
			string CacheKey = $"{CachePrefix}.{username}.{style_id}";
			var scheduledResponse = await Dependencies.Caching.Get<MapStyle>(MonkeyCacheCaching.GetCacheKey(CacheKey, typeof(MapStyle), 1), async () =>
			{
                var client = new HttpClient{MaxResponseContentBufferSize = 256000};
				using (client)
				{
					
					var urlBase = baseURL + "styles/v1/{0}/{1}?access_token={2}";
					var url = new Uri(string.Format(urlBase, username, style_id, accessToken));
					var responseMessage = await client.GetAsync(url);

					if (responseMessage.IsSuccessStatusCode)
					{
						var content = await responseMessage.Content.ReadAsStringAsync();
						return JsonConvert.DeserializeObject<MapStyle>(content);
					}

					throw new Exception("Mapbox style error status code: " + responseMessage.StatusCode);
				}
			}, TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.MapBoxStyleLifespanInMinutes)));

			if (scheduledResponse.Error != null)
			{
				Logger.Current.Error(scheduledResponse.Error);
				Analytics.Current.TrackException(scheduledResponse.Error);

				return null;
			}
			// Only for the light-v9 style: when the fetched style carries no URL, the URL of the
			// built-in MapStyle.LIGHT is substituted so that style still gets a URL. The patch is
			// applied to the object handed back by the cache on each call.
			if (style_id == "light-v9" && string.IsNullOrEmpty(scheduledResponse.Data.UrlString)) {
				scheduledResponse.Data.UrlString = MapStyle.LIGHT.UrlString;
			}
			return scheduledResponse.Data;
		}

        private static HttpClient client;
		public async Task<IEnumerable<ILocation>> Geocode(string address)
		{
            // The Geocode and Predict segments keep the two lookups apart even for the same text,
            // e.g. "main st" caches under LORVINOR.MapBox.Gecode.Geocode.main st and
            // LORVINOR.MapBox.Gecode.Predict.main st.
            string CacheKey = $"{GeocodeCachePrefix}.Geocode.{address}";

            var scheduledResponse = await Dependencies.Caching.Get<List<MapboxLocation>>(MonkeyCacheCaching.GetCacheKey(CacheKey, typeof(List<MapboxLocation>), 1), async () =>
            {
                var client = new HttpClient { MaxResponseContentBufferSize = 256000 };

                using (client)
                {

                    var urlBase = geocodeBaseURL + "{0}.json?access_token={1}";
                    // Results are restricted to these four country codes and the listed place
                    // types, with at most 10 features per request; Predict sends the identical
                    // query.
                    var countries = "us,ca,do,pa";
                    urlBase += $"&country={countries}";
                    urlBase += $"&types=country,region,district,postcode,locality,neighborhood,place,address";
                    urlBase += $"&limit=10";

                    // The address is escaped as a data string before string.Format puts it into
                    // the URL path.
                    var url = new Uri(string.Format(urlBase, Uri.EscapeDataString(address), Environment.MapboxApiKey));
                    var responseMessage = await client.GetAsync(url);

                    if (responseMessage.IsSuccessStatusCode)
                    {
                        var content = await responseMessage.Content.ReadAsStringAsync();
                        var geoCodingResponse = JsonConvert.DeserializeObject<GeoCodingResponse>(content);

                        // ConvertToLocation maps the response features onto MapboxLocation items,
                        // and that list is the value stored under the cache key.
                        return geoCodingResponse.ConvertToLocation();
                    }
                    
                    throw new Exception("Mapbox Geocode error status code: " + responseMessage.StatusCode);
                }

            }, TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.MapBoxStyleLifespanInMinutes)));

            if (scheduledResponse.Error != null)
            {
                Logger.Current.Error(scheduledResponse.Error);
                Analytics.Current.TrackException(scheduledResponse.Error);

                return null;
            }

			return scheduledResponse.Data;
		}

		public async Task<IEnumerable<IPlace>> Predict(string partialAddress)
		{
            string CacheKey = $"{GeocodeCachePrefix}.Predict.{partialAddress}";

			// Same request as Geocode; only the conversion differs, producing MapboxPlace items.
			var scheduledResponse = await Dependencies.Caching.Get<List<MapboxPlace>>(MonkeyCacheCaching.GetCacheKey(CacheKey, typeof(List<MapboxPlace>), 1), async () =>
			{
                var client = new HttpClient { MaxResponseContentBufferSize = 256000 };

				using (client)
				{

                    var urlBase = geocodeBaseURL + "{0}.json?access_token={1}";
                    var countries = "us,ca,do,pa";
                    urlBase += $"&country={countries}";
                    urlBase += $"&types=country,region,district,postcode,locality,neighborhood,place,address";
                    urlBase += $"&limit=10";

                    // Partial input is escaped the same way, so text with spaces or slashes stays
                    // in one path segment.
                    var url = new Uri(string.Format(urlBase, Uri.EscapeDataString(partialAddress), Environment.MapboxApiKey));
					var responseMessage = await client.GetAsync(url);

					if (responseMessage.IsSuccessStatusCode)
					{
						var content = await responseMessage.Content.ReadAsStringAsync();
						var geoCodingResponse = JsonConvert.DeserializeObject<GeoCodingResponse>(content);

						return geoCodingResponse.ConvertToPlace();
					}

					throw new Exception("Mapbox Predict error status code: " + responseMessage.StatusCode);
				}

			}, TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.MapBoxStyleLifespanInMinutes)));

			if (scheduledResponse.Error != null)
			{
				Logger.Current.Error(scheduledResponse.Error);
				Analytics.Current.TrackException(scheduledResponse.Error);

				return null;
			}

			return scheduledResponse.Data;
		}
	}
}
