/*
 * Turns a geocoding response into location or place models, one per feature, in response order.
 */
using System.Collections.Generic;

namespace LORVINOR.Models
{
    public static class MapboxGeocodingExtensions
    {
        public static List<MapboxLocation> ConvertToLocation(this GeoCodingResponse response)
        {
            var locations = new List<MapboxLocation>();

            foreach (var location in response.Features)
            {
                // Center is read longitude first, then latitude, which is GeoJSON coordinate
                // order. Each Center needs at least two entries.
                locations.Add(new MapboxLocation
                {
                    LongitudeDegrees = location.Center[0],
                    LatitudeDegrees = location.Center[1]
                });
            }

            return locations;
        }

        public static List<MapboxPlace> ConvertToPlace(this GeoCodingResponse response)
        {
            var places = new List<MapboxPlace>();

            foreach (var location in response.Features)
            {
                // Only the place name is carried over to the place.
                places.Add(new MapboxPlace
                {
                    FullAddress = location.PlaceName
                });
            }

            return places;
        }
    }
}
