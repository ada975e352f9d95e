using System.Linq;
using LORVINOR.Utilities;
using Xamarin.Forms;
using LORVINOR.Core.Interfaces;
#if TESTUITEST
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
#endif

namespace LORVINOR.Forms
{
    public partial class InformationalWorkoutPage : ContentPageBase
    {
        #region list templates

        private static ViewCell CreateEmptyCell()
        {
            return new ViewCell
            {
                View = new StackLayout()
            };
        }

        private static ViewCell CreateNoResultsCell()
        {
            var label = new ExtendedLabel
            {
                Text = "We couldn't find anything, sorry.",
                Margin = new Thickness(30),
                HorizontalTextAlignment = TextAlignment.Center
            };

            return new ViewCell
            {
                View = label
            };
        }

        private ViewCell CreateCircuitCell()
        {
            var header = new ExtendedLabel
            {
                Margin = new Thickness(5, 10, 0, 10),
                HorizontalOptions = LayoutOptions.Start,
                AutomationId = "WorkoutFlowHeader"
            };
            header.SetBinding(Label.TextProperty, "SectionHeader");
            header.FontFamily = (string)FindGlobalResource("Global-Fonts-FontName-BodyBold");
            header.SetValue(Label.TextColorProperty, (Color)FindGlobalResource("Global-Colors-PFPurple"));
            header.FontSize = (double)FindGlobalResource("Global-Fonts-Size-H2");

            var exerciseStack = new ExtendedStackLayout
            {
                StyleId = "ExerciseStack",
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 15, 0, 45)
            };
            exerciseStack.SetBinding(ExtendedStackLayout.ItemsSourceProperty, "Exercises");
            exerciseStack.SetValue(ExtendedStackLayout.ItemTemplateProperty, new DataTemplate(() => CreateExerciseCell()));

            var contentStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            AbsoluteLayout.SetLayoutFlags(contentStack, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(contentStack, new Rectangle(0, 0, 0.8, 1));
            contentStack.Children.Add(header);
            contentStack.Children.Add(exerciseStack);

            var racetrack = new RacetrackControl
            {
                Margin = new Thickness(10, 20, 0, 0)
            };
            racetrack.SetBinding(RacetrackControl.TotalPitStopsProperty, "Exercises.Count");
            racetrack.SetBinding(RacetrackControl.LapsProperty, "Sets");
            racetrack.SetValue(RacetrackControl.VisiblePitstopsProperty, -1);
            AbsoluteLayout.SetLayoutFlags(racetrack, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(racetrack, new Rectangle(1, 1, 0.2, 1));

            var layout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(15, 0, 20, 0)
            };
            layout.Children.Add(contentStack);
            layout.Children.Add(racetrack);

            var cell = new ExtendedViewCell
            {
                SelectedStyleTransparent = true,
                View = layout
            };
            return cell;
        }

        private static object FindGlobalResource(string key)
        {
            object value = null;
            Application.Current?.Resources?.TryGetValue(key, out value);
            return value;
        }

        #endregion
    }
}
