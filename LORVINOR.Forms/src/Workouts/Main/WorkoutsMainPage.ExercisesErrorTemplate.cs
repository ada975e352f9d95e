/*
 * Builds the card shown when exercises fail to load: a DataTemplate produces a padded frame that
 * wraps a connection-error view, with its style and text colour resolved from the page's resources
 * first and then the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using LORVINOR.Forms;
using LORVINOR.APIProxy.GALDALIN;
using Newtonsoft.Json;

using FFImageLoading.Svg.Forms;
using FFImageLoading.Forms;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms.Workouts.Main
{
    public partial class WorkoutsMainPage : ContentPageBase
    {
        /// <summary>
        /// Each read of this property creates a new DataTemplate, which calls the loader whenever
        /// content is created from it.
        /// </summary>
        private DataTemplate ExercisesLoadingErrorTemplate => new DataTemplate(LoadExercisesLoadingErrorTemplate);

        private object LoadExercisesLoadingErrorTemplate()
        {
            var errorView = new ConnectionErrorView();
            var frame = new ExtendedFrame
            {
                Margin = new Thickness(15, 8, 15, 10),
                Padding = new Thickness(0),
                Style = (Style)LookupStaticResource("ExtendedFrameStyle")
            };

            errorView.SetValue(ConnectionErrorView.TextProperty, Strings.WorkoutsMain_ExercisesLoading_Error);
            errorView.PrimaryColor = (Color)LookupStaticResource("Global-Colors-PlaceholderContent-Text-Grey");
            frame.Content = errorView;

            return frame;
        }

        /// <summary>
        /// Resolves keys like XAML StaticResource: page entries take precedence over application
        /// entries, and a missing key throws instead of returning null.
        /// </summary>
        private object LookupStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;

            throw new XamlParseException($"StaticResource not found for key {key}");
        }
    }
}
