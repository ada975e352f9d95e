/*
 * One padded row in which the trainer name fills the star column and a check-mark label sits in
 * the auto column. The check mark shows only while IsViewSelected is true, and both bindable
 * properties push their new values straight into the labels.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// One trainer in the trainer filter list, with a check mark when selected.
    /// </summary>
    public class TrainersView : Grid
    {
        public static readonly BindableProperty TrainerNameProperty = BindableProperty.Create(nameof(TrainerName), typeof(string), typeof(TrainersView), null,
            propertyChanged: (b, o, n) => ((TrainersView)b)._name.Text = (string)n);
        public static readonly BindableProperty IsViewSelectedProperty = BindableProperty.Create(nameof(IsViewSelected), typeof(bool), typeof(TrainersView), false,
            propertyChanged: (b, o, n) => ((TrainersView)b)._check.IsVisible = (bool)n);

        readonly Label _name = new Label { VerticalTextAlignment = TextAlignment.Center };
        /// <summary>
        /// The check mark starts hidden to match IsViewSelected's default of false, because the
        /// property-changed callback does not run for the default value.
        /// </summary>
        readonly Label _check = new Label { Text = "\u2713", IsVisible = false, VerticalTextAlignment = TextAlignment.Center };

        public TrainersView()
        {
            Padding = new Thickness(15, 10);
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            Children.Add(_name, 0, 0);
            Children.Add(_check, 1, 0);
        }

        public string TrainerName
        {
            get => (string)GetValue(TrainerNameProperty);
            set => SetValue(TrainerNameProperty, value);
        }

        public bool IsViewSelected
        {
            get => (bool)GetValue(IsViewSelectedProperty);
            set => SetValue(IsViewSelectedProperty, value);
        }
    }
}
