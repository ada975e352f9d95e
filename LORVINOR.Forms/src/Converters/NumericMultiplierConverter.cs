using System;
using System.Globalization;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The value times the number given as the parameter, e.g. a scaling factor of 1.5 with
    /// parameter 70 gives 105.
    /// </summary>
    public class NumericMultiplierConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture) * System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture) / System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
        }
    }
}
