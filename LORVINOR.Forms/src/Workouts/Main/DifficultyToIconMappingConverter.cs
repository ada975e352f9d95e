/*
 * Maps a FitnessExperiences value to its image for a binding; any other value, including null, or
 * a value with no image name yields null, so the target shows no image.
 */
using System;
using System.Globalization;
using LORVINOR.Core.Extensions;
using LORVINOR.Models;
using Xamarin.Forms;

namespace LORVINOR.Forms.Workouts.Main
{
    /// <summary>
    /// Icon of a workout's difficulty: the image named on its FitnessExperiences value.
    /// </summary>
    public class DifficultyToIconMappingConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is MemberProfile.FitnessExperiences difficulty))
                return null;
            var imageName = difficulty.ImageName();
            return imageName == null ? null : ImageResourceExtension.GetImageNamed(imageName);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Back conversion throws, so this converter only works in one-way bindings.
            throw new NotImplementedException();
        }
    }
}
