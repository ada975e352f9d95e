using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Whether the value, as text, is one of the entries of the '|'-separated parameter, e.g.
    /// "7035" with '|7035|0300' gives true. A missing value is in no list.
    /// </summary>
    public class IsStringInListConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value?.ToString();
            if (string.IsNullOrEmpty(text) || parameter == null)
                return false;
            return parameter.ToString().Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Contains(text);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
