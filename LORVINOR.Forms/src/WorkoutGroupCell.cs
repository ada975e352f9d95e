/*
 * Builds a circuit's view in code: a bold header bound to SectionHeader and a bindable stack that
 * repeats one row per exercise. Everything binds against the BindingContext the cell receives, and
 * only the header's font follows LayoutScalingFactor.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// One circuit of a workout (GALDALINWorkoutCircuitViewModel): its header and its exercises
    /// with their durations. LayoutScalingFactor scales the text to the screen.
    /// </summary>
    public class WorkoutGroupCell : ContentView
    {
        /// <summary>
        /// The default is 1, and propertyChanged fires only on a change, so the constructor calls
        /// ApplyScaling itself to give the header its base size.
        /// </summary>
        public static readonly BindableProperty LayoutScalingFactorProperty = BindableProperty.Create(nameof(LayoutScalingFactor), typeof(double), typeof(WorkoutGroupCell), 1d,
            propertyChanged: (b, o, n) => ((WorkoutGroupCell)b).ApplyScaling());

        readonly Label _header = new Label { FontAttributes = FontAttributes.Bold, AutomationId = "WorkoutFlowHeader" };
        readonly StackLayout _exercises = new StackLayout();

        public WorkoutGroupCell()
        {
            _header.SetBinding(Label.TextProperty, nameof(GALDALINWorkoutCircuitViewModel.SectionHeader));
            // Each row is a horizontal stack with the name on the left and the duration pushed to
            // the right edge by EndAndExpand.
            BindableLayout.SetItemTemplate(_exercises, new DataTemplate(() =>
            {
                var name = new Label();
                name.SetBinding(Label.TextProperty, nameof(GALDALINExerciseViewModel.Name));
                var duration = new Label { HorizontalOptions = LayoutOptions.EndAndExpand };
                duration.SetBinding(Label.TextProperty, nameof(GALDALINExerciseViewModel.Duration));
                return new StackLayout { Orientation = StackOrientation.Horizontal, Children = { name, duration } };
            }));
            _exercises.SetBinding(BindableLayout.ItemsSourceProperty, nameof(GALDALINWorkoutCircuitViewModel.Exercises));
            Padding = new Thickness(15, 10);
            Content = new StackLayout { Children = { _header, _exercises } };
            ApplyScaling();
        }

        public double LayoutScalingFactor
        {
            get => (double)GetValue(LayoutScalingFactorProperty);
            set => SetValue(LayoutScalingFactorProperty, value);
        }

        void ApplyScaling()
        {
            // Only the header scales: a factor of 1.5 gives 18 × 1.5 = 27, while the exercise
            // labels keep their default size.
            _header.FontSize = 18 * LayoutScalingFactor;
        }
    }
}
