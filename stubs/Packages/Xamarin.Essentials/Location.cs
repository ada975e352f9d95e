// Stand-in for the Xamarin.Essentials package (location): the device's position is the one the host sets
// from its settings; geocoding asks a geocoding web service (Google's geocode JSON) at a base address the
// host can set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Xamarin.Essentials
{
    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public class Placemark
    {
        public Location Location { get; set; }

        public string Thoroughfare { get; set; }

        public string Locality { get; set; }

        public string AdminArea { get; set; }
    }

    public enum GeolocationAccuracy
    {
        Medium
    }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
            DesiredAccuracy = accuracy;
            Timeout = timeout;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }

        public TimeSpan Timeout { get; set; }
    }

    public static class Geolocation
    {
        /// <summary>Where the phone is; null while the host has set no location (no fix).</summary>
        public static Location DeviceLocation { get; set; }

        public static async Task<Location> GetLastKnownLocationAsync()
        {
            await CheckPermission();
            return DeviceLocation;
        }

        /// <summary>
        /// The request's accuracy and timeout are ignored, and the host-set position comes back at
        /// once. Xamarin.Essentials uses them to get a fresh fix, waiting up to the timeout.
        /// </summary>
        public static async Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            await CheckPermission();
            return DeviceLocation;
        }

        private static async Task CheckPermission()
        {
            if (await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>() != PermissionStatus.Granted)
                throw new PermissionException("LocationWhenInUse permission was not granted.");
        }
    }

    public static class Geocoding
    {
        private static readonly HttpClient httpClient = new HttpClient();

        /// <summary>Base address of the geocoding service.</summary>
        public static Uri BaseAddress { get; set; } = new Uri("https://maps.googleapis.com/maps/api/");

        public static async Task<IEnumerable<Placemark>> GetPlacemarksAsync(double latitude, double longitude)
        {
            var results = await Query("latlng=" + string.Format(CultureInfo.InvariantCulture, "{0},{1}", latitude, longitude));
            return results.Select(result => new Placemark
            {
                Location = ToLocation(result),
                Thoroughfare = Component(result, "route"),
                Locality = Component(result, "locality"),
                AdminArea = Component(result, "administrative_area_level_1")
            }).ToList();
        }

        public static async Task<IEnumerable<Location>> GetLocationsAsync(string address)
        {
            var results = await Query("address=" + Uri.EscapeDataString(address ?? string.Empty));
            return results.Select(ToLocation).ToList();
        }

        private static async Task<IEnumerable<JToken>> Query(string query)
        {
            var response = JObject.Parse(await httpClient.GetStringAsync(new Uri(BaseAddress, "geocode/json?" + query)));
            var status = (string)response["status"];
            if (status != "OK" && status != "ZERO_RESULTS")
                throw new InvalidOperationException($"Geocoding failed: {status}");
            return response["results"] ?? new JArray();
        }

        private static Location ToLocation(JToken result)
        {
            var location = result["geometry"]["location"];
            return new Location((double)location["lat"], (double)location["lng"]);
        }

        private static string Component(JToken result, string type)
        {
            return (string)result["address_components"]?.FirstOrDefault(c => c["types"].Values<string>().Contains(type))?["long_name"];
        }
    }
}
