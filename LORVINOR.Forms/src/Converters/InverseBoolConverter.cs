/*
 * Negates a bound boolean in both directions; any value that is not a bool true, including null,
 * counts as false and so converts to true.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }
    }
}
