/*
 * Converts inches to centimeters and pounds to kilograms with fixed factors, both ways: 10 in
 * gives 25.4 cm, and 220.462262185 lb gives 100 kg.
 */
namespace LORVINOR.Utilities
{
    public static class ImperialMetricConversion
    {
        const double CentimetersPerInch = 2.54;
        const double PoundsPerKilogram = 2.20462262185;

        public static double InchesToCentimeters(double inches) => inches * CentimetersPerInch;

        public static double CentimetersToInches(double centimeters) => centimeters / CentimetersPerInch;

        public static double PoundsToKilograms(double pounds) => pounds / PoundsPerKilogram;

        public static double KilogramsToPounds(double kilograms) => kilograms * PoundsPerKilogram;
    }
}
