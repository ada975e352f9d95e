/*
 * Forwards geocoding to Xamarin.Essentials and wraps each result in this project's place or
 * location types. Prediction is not supported.
 */
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.DTO;
using Xamarin.Essentials;

namespace LORVINOR.OSDepend
{
    /// <summary>
    /// Xamarin.Essentials implementation of Geocoder
    /// </summary>
    public class XEGeocoder : IGeocoder
    {
        public async Task<System.Collections.Generic.IEnumerable<IGeoPlace>> ReverseGeocode(ILocation location)
        {
            var placemarks = await Geocoding.GetPlacemarksAsync(location.LatitudeDegrees, location.LongitudeDegrees);
            // Select is deferred, so the wrappers are built when the caller enumerates, and built
            // again on each enumeration.
            return placemarks.Select(placemark => new XEGeoPlace(placemark));
        }

        public async Task<System.Collections.Generic.IEnumerable<ILocation>> Geocode(string address)
        {
            var locations = await Geocoding.GetLocationsAsync(address);
            return locations.Select(location => new XELocation(location));
        }

        public Task<System.Collections.Generic.IEnumerable<IPlace>> Predict(string partialAddress)
        {
            // Thrown when called, before any task exists.
            throw new System.NotSupportedException();
        }
    }
}
