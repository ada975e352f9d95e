/*
 * Binding converter that shows a TimeSpan as its rounded total minutes, using the
 * GetTotalMinutesRounded extension; any other value becomes an empty string, and converting back
 * throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    public class DurationRoundingConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TimeSpan duration)
                return duration.GetTotalMinutesRounded(true);

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
