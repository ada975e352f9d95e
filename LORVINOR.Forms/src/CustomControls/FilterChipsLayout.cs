/*
 * A rounded, shadowless frame holding one label whose text follows the Text property.
 * WorkoutFilterFlexLayout rewrites Text on its last visible chip to show how many are hidden.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// A chip naming one applied filter above the filtered results.
    /// </summary>
    public class FilterChipsLayout : Frame
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FilterChipsLayout), null,
            propertyChanged: (b, o, n) => ((FilterChipsLayout)b)._label.Text = (string)n);

        readonly Label _label = new Label();

        public FilterChipsLayout()
        {
            CornerRadius = 16;
            HasShadow = false;
            Padding = new Thickness(12, 6);
            // The right and bottom margins keep chips apart when they wrap into rows.
            Margin = new Thickness(0, 0, 8, 8);
            Content = _label;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
