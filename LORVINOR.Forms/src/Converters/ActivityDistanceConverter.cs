/*
 * Formats the distance of a workout history item for display, with at most two decimals and a
 * unit. Miles print as "mi" and any other unit as "km": 5.5 miles becomes "5.5 mi" and 10
 * kilometres become "10 km". Zero, negative and unit-less distances give an empty string.
 */
using System;
using System.Globalization;
using LORVINOR.Models;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Distance of a logged activity with its unit; blank when the activity has none.
    /// </summary>
    public class ActivityDistanceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var activity = (value as WorkoutHistoryItemViewModel)?.Activity;
            if (activity == null || activity.DistanceTraveled <= 0 || activity.DistanceTraveledUnit == ActivityModelExtension.DistanceUnit.None)
                return string.Empty;
            var unit = activity.DistanceTraveledUnit == ActivityModelExtension.DistanceUnit.Miles ? "mi" : "km";
            return string.Format(culture, "{0:0.##} {1}", activity.DistanceTraveled, unit);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Display only: a binding that writes back through this converter throws.
            throw new NotImplementedException();
        }
    }
}
