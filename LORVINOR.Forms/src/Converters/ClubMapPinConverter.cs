using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Map pin icon of a club: the selected pin for the selected club, the standard pin otherwise
    /// (Android takes the image name without an extension, other platforms the file name).
    /// </summary>
    public class ClubMapPinConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var name = value is ClubDetailViewModel club && club.IsSelected ? "smarker" : "marker";
            return Device.RuntimePlatform == "Android" ? name : name + ".png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
