/*
 * Converts between degrees and radians and computes the great-circle distance between two
 * latitude/longitude points with the haversine formula, using a fixed Earth radius for each unit.
 */
namespace LORVINOR.Utilities
{
    public class GeocodeCalc
    {
        public const double EarthRadiusInMiles = 3956.0;
        public const double EarthRadiusInKilometers = 6367.0;

        public const double MilesPerDegreeLatitude = 69.2;

        public static double ToRadian(double degrees)
        {
            return degrees * (System.Math.PI / 180.0);
        }

        public static double ToDegrees(double radians)
        {
            return radians * (180.0 / System.Math.PI);
        }

        /// <summary>
        /// Great-circle (haversine) distance between two points given in degrees, in the unit asked for.
        /// </summary>
        public static double CalcDistance(double lat1, double lng1, double lat2, double lng2, GeoCodeCalcMeasurement m = GeoCodeCalcMeasurement.Miles)
        {
            double radius = m == GeoCodeCalcMeasurement.Kilometers ? EarthRadiusInKilometers : EarthRadiusInMiles;
            double dLat = ToRadian(lat2 - lat1);
            double dLng = ToRadian(lng2 - lng1);
            double a = System.Math.Pow(System.Math.Sin(dLat / 2), 2)
                + System.Math.Cos(ToRadian(lat1)) * System.Math.Cos(ToRadian(lat2)) * System.Math.Pow(System.Math.Sin(dLng / 2), 2);
            // Min(1, …) keeps rounding from pushing Asin past its domain; e.g. (0,0) to (0,1): a ≈
            // 7.6e-5, Asin(√a) ≈ 0.0087266, times 2 × 3956 gives about 69.05 miles.
            return radius * 2 * System.Math.Asin(System.Math.Min(1, System.Math.Sqrt(a)));
        }
    }
}
