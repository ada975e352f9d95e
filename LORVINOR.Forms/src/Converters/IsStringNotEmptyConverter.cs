/*
 * Turns a bound value into whether it is a non-empty string; a value of any other type, such as a
 * number, gives false, and converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class IsStringNotEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
