/*
 * Static unit conversions by fixed multipliers, e.g. 10 cm × 0.393701 = 3.93701 in and 10 kg ×
 * 2.20462 = 22.0462 lb.
 */
namespace LORVINOR.Utilities
{
    public class Measurement
    {
        // Height

        public static double CentimetersToInches(double cm) => cm * 0.393701;
        public static double InchesToCentimeters(double inch) => inch * 2.54;

        // Weight

        public static double PoundsToKilograms(double pound) => pound * 0.453592;
        public static double KilogramsToPounds(double kg) => kg * 2.20462;
    }
}
