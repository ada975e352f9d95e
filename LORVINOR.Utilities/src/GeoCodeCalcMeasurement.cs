namespace LORVINOR.Utilities
{
    /// <summary>
    /// Represents the desired unit of measurment for GeoCode.Calc functions.
    /// </summary>
    public enum GeoCodeCalcMeasurement : int
    {
        /// <summary>
        /// Underlying values are 0 for Miles and 1 for Kilometers. Reordering changes any stored or
        /// compared numbers.
        /// </summary>
        Miles,
        Kilometers
    };
}
