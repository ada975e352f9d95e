/*
 * Exposes a Xamarin.Essentials Location as an ILocation, reading latitude and longitude from it on
 * each access.
 */
using LORVINOR.DTO;
using Xamarin.Essentials;

namespace LORVINOR.OSDepend
{
    public class XELocation : ILocation
    {
        public XELocation(Location location)
        {
            Location = location;
        }

        public double LatitudeDegrees => Location.Latitude;

        public double LongitudeDegrees => Location.Longitude;

        public Location Location { get; }
    }
}
