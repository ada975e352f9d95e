/*
 * Returns the application resource named by the first or last key of the parameter, depending on
 * the bool; the result is null when there is no current application or the key is missing.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Picks one of two style keys given as 'TrueKey|FalseKey' from the application resources.
    /// </summary>
    public class StyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var keys = (parameter as string ?? string.Empty).Split('|');
            // With a single key and no '|', keys has one entry, so true and false both pick it;
            // any keys between the first and the last are never used.
            var key = value is bool b && b ? keys[0] : keys[keys.Length - 1];
            return Application.Current != null && Application.Current.Resources.TryGetValue(key, out var style) ? style : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
