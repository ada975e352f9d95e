/*
 * Shifts a bound number by a fixed amount given as the XAML parameter, and undoes that shift when
 * a value flows back to the source.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The value plus the number given as the parameter, e.g. 300 with parameter -50 gives 250.
    /// </summary>
    public class NumericOffsetConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both operands are read with the invariant culture, so a parameter written as "-50"
            // parses the same under any device locale.
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture) + System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Subtracting undoes Convert: 250 with parameter -50 gives 300 again.
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture) - System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
        }
    }
}
