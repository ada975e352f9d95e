/*
 * A red, rounded frame whose single white label shows the integer Value; setting Value rewrites
 * the label text through the property-changed callback.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms.CustomControls
{
    /// <summary>
    /// Round badge showing a count, such as the unread inbox messages.
    /// </summary>
    public class CountIndicator : Frame
    {
        /// <summary>
        /// The callback runs only on a change, so the default 0 never reaches it; the label's
        /// initial text "0" is set separately to match that default.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(int), typeof(CountIndicator), 0,
            propertyChanged: (b, o, n) => ((CountIndicator)b)._label.Text = n.ToString());

        readonly Label _label;

        public CountIndicator()
        {
            Padding = new Thickness(6, 2);
            CornerRadius = 10;
            HasShadow = false;
            BackgroundColor = Color.Red;
            _label = new Label
            {
                Text = "0",
                TextColor = Color.White,
                FontSize = 12,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Content = _label;
        }

        public int Value
        {
            get => (int)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }
    }
}
