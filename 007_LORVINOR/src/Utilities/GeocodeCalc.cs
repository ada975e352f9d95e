namespace LORVINOR.Utilities
{
    /// <summary>
    /// Mile and kilometre radii are separate constants, so keep each one in its own unit.
    /// </summary>
    public class GeocodeCalc
    {
        public const double EarthRadiusInMiles = 3956.0;
        public const double EarthRadiusInKilometers = 6367.0;

        public const double MilesPerDegreeLatitude = 69.2;
    }
}
