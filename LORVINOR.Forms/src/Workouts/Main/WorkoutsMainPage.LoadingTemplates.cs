/*
 * Builds the placeholder templates the workouts page shows while on-demand and exercise items
 * load, and when loading fails. Each DataTemplate wraps a factory, so a new view and fresh
 * resource lookups are made each time the template is used, not when it is created. Colors,
 * heights and the frame style all come from FindStaticResource.
 */
using FFImageLoading;
using FFImageLoading.Forms;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Workouts.Main
{
    public partial class WorkoutsMainPage : ContentPageBase
    {

        private T FindStaticResource<T>(string key)
        {
            // Page-level resources are checked first, so they win over an application resource
            // with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return (T)value;
            }

            // A key missing here too makes the indexer throw, and a stored value of another type
            // fails at the cast.
            return (T)Application.Current.Resources[key];
        }

        private DataTemplate CreateOnDemandLoadingTemplate()
        {
            return new DataTemplate(() => new LoadingIndicator
            {
                BackgroundColor = FindStaticResource<Color>("Global-Colors-Background-Light"),
                HeightRequest = FindStaticResource<double>("OnDemandItemHeight")
            });
        }

        private DataTemplate CreateExerciseLoadingTemplate()
        {
            return new DataTemplate(() => new LoadingIndicator
            {
                BackgroundColor = FindStaticResource<Color>("Global-Colors-Background-Light"),
                HeightRequest = FindStaticResource<double>("ExerciseItemHeight")
            });
        }

        private DataTemplate CreateLoadingErrorTemplate()
        {
            return new DataTemplate(() =>
            {
                var errorView = new ConnectionErrorView();
                errorView.SetValue(ConnectionErrorView.TextProperty, Strings.WorkoutsMain_WorkoutsLoading_Error);
                errorView.SetValue(ConnectionErrorView.PrimaryColorProperty, Color.FromHex("#CCA9E0"));

                // With zero padding the error view fills the frame; the margin is 15 on the sides,
                // 8 on top and 10 below.
                return new ExtendedFrame
                {
                    Style = FindStaticResource<Style>("ExtendedFrameStyle"),
                    Margin = new Thickness(15, 8, 15, 10),
                    Padding = new Thickness(0),
                    BackgroundColor = FindStaticResource<Color>("Global-Colors-PFPurple"),
                    Content = errorView
                };
            });
        }
    }
}
