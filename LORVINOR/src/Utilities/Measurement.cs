namespace LORVINOR.Utilities
{
    public class Measurement
    {
        /// <summary>
        /// 1 meter in miles
        /// </summary>
        private const double MilesInMeter = 0.000621371;
    }
}
