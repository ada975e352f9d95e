using System;
using System.Globalization;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// With a parameter: whether the value is that item. Without one: the row's IsSelected flag,
    /// as a border width when the target is a number.
    /// </summary>
    public class IsSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var selected = parameter != null ? Equals(value, parameter) : value is bool b && b;
            if (targetType == typeof(double))
                return selected ? 2d : 0d;
            return selected;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
