using System;
using System.Globalization;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// A section shows when the list's screen state is the one given as parameter.
    /// </summary>
    public class BCMemberGuestsListVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is BCMemberGuestsListVisibilityScreenState state && parameter is BCMemberGuestsListVisibilityScreenState shown && state == shown;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
