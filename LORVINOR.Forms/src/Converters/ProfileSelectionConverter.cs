using System;
using System.Globalization;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Colors of a profile option: the parameter false asks for the background (purple when
    /// selected), true for the icon tint (white on the purple background, purple otherwise).
    /// </summary>
    public class ProfileSelectionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var selected = value is bool b && b;
            var forIcon = bool.TryParse(parameter?.ToString(), out var p) && p;
            var purple = Color.FromHex("#794290");
            if (forIcon)
                return selected ? Color.White : purple;
            return selected ? purple : Color.White;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // FilteredImage.FilterColor binds two-way by default: a colour gives no selection back.
            return Binding.DoNothing;
        }
    }
}
