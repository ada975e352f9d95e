/*
 * Binding converter that maps a numeric capacity and a step parameter to a colour: a shade whose
 * red channel falls as the step grows, or grey otherwise; converting back yields null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ColorCapacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var hasValue = int.TryParse(value == null ? "0" : value.ToString(), out var capacity);
            if (hasValue)
            {
                // Capacity 12 with step 2 gives 10 < 12, so red is 153; step 3 gives 15, not below
                // 12, so grey. Unparsable input also gives grey.
                if (int.TryParse(parameter == null ? "0" : parameter.ToString(), out var step) && step * 5 < capacity)
                {
                    return Color.FromRgb(159 - 3 * step, 27, 150);
                }
            }
            return Color.FromRgb(218, 218, 218);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
