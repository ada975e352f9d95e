using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// True when the list has at least one item (the section shows only then).
    /// </summary>
    public class EmptyEnumerableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is IEnumerable items && items.GetEnumerator().MoveNext();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
