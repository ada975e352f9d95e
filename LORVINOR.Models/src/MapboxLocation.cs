/*
 * A plain latitude and longitude pair in degrees, exposed through the location interface.
 */
using LORVINOR.DTO;

namespace LORVINOR.Models
{
    public class MapboxLocation : ILocation
    {
        public double LatitudeDegrees { get; set; }

        public double LongitudeDegrees { get; set; }
    }
}
