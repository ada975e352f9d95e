/*
 * A settable place with an address and coordinates, used as canned reverse-geocoding output.
 */
using LORVINOR.DTO;

namespace LORVINOR.OSDepend
{
    public class MockGeoPlace : IGeoPlace
    {
        public string FullAddress { get; set; }

        public double LatitudeDegrees { get; set; }

        public double LongitudeDegrees { get; set; }
    }
}
