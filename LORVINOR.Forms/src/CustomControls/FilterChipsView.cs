/*
 * A rounded chip with a purple border and one label. ChipsText sets the label text.
 * IsChipsSelected swaps the colors through UpdateSelection: filled purple with white text when
 * selected, and white with purple text otherwise.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// One filter choice as a chip; a selected chip is filled.
    /// </summary>
    public class FilterChipsView : Frame
    {
        public static readonly BindableProperty ChipsTextProperty = BindableProperty.Create(nameof(ChipsText), typeof(string), typeof(FilterChipsView), null,
            propertyChanged: (b, o, n) => ((FilterChipsView)b)._label.Text = (string)n);
        public static readonly BindableProperty IsChipsSelectedProperty = BindableProperty.Create(nameof(IsChipsSelected), typeof(bool), typeof(FilterChipsView), false,
            propertyChanged: (b, o, n) => ((FilterChipsView)b).UpdateSelection());

        readonly Label _label = new Label { HorizontalTextAlignment = TextAlignment.Center };

        public FilterChipsView()
        {
            CornerRadius = 16;
            HasShadow = false;
            Padding = new Thickness(12, 6);
            BorderColor = Color.FromHex("#794290");
            Content = _label;
            // This call is needed because the property-changed callback does not fire for the
            // default false. Without it, the chip would start with the frame's default background
            // and label color.
            UpdateSelection();
        }

        public string ChipsText
        {
            get => (string)GetValue(ChipsTextProperty);
            set => SetValue(ChipsTextProperty, value);
        }

        public bool IsChipsSelected
        {
            get => (bool)GetValue(IsChipsSelectedProperty);
            set => SetValue(IsChipsSelectedProperty, value);
        }

        /// <summary>
        /// It reads the current IsChipsSelected, so it gives the same colors whether the
        /// constructor or the callback calls it.
        /// </summary>
        void UpdateSelection()
        {
            BackgroundColor = IsChipsSelected ? Color.FromHex("#794290") : Color.White;
            _label.TextColor = IsChipsSelected ? Color.White : Color.FromHex("#794290");
        }
    }
}
