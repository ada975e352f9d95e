// Stands in for Naxam.Mapbox's LatLng: a map position, equal to another with the same latitude and longitude.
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
