// Stands in for Naxam.Mapbox's LatLng (a map position, equal to another with the same latitude and longitude) and LatLngBounds.
namespace Naxam.Mapbox
{
    public class LatLng
    {
        public LatLng()
        {
        }

        public LatLng(double lat, double lon)
        {
            Lat = lat;
            Long = lon;
        }

        public double Lat { get; set; }
        public double Long { get; set; }

        public override bool Equals(object obj) => obj is LatLng other && other.Lat == Lat && other.Long == Long;

        public override int GetHashCode() => (Lat, Long).GetHashCode();

        public static bool operator ==(LatLng a, LatLng b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(LatLng a, LatLng b) => !(a == b);
    }
}

namespace Naxam.Mapbox
{
    /// <summary>
    /// A map area between its south-west and north-east corners; empty until both are set.
    /// </summary>
    public struct LatLngBounds
    {
        public LatLng SouthWest { get; set; }
        public LatLng NorthEast { get; set; }

        public bool IsEmpty() => SouthWest == null || NorthEast == null;
    }
}
