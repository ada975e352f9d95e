/*
 * Plain settable coordinates in degrees, with a default position when none is given.
 */
using LORVINOR.DTO;

namespace LORVINOR.OSDepend
{
    public class SimpleLocation : ILocation
    {
        public SimpleLocation()
        {
            // Set the default location to the middle of the US
            LatitudeDegrees = 39.8283;
            LongitudeDegrees = -98.5795;
        }

        /// <summary>
        /// Values are stored as given, with no range check on latitude or longitude.
        /// </summary>
        public SimpleLocation(double latitude, double longitude)
        {
            LatitudeDegrees = latitude;
            LongitudeDegrees = longitude;
        }

        public double LatitudeDegrees { get; set; }
        public double LongitudeDegrees { get; set; }
    }
}
