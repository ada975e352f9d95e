/*
 * A Frame whose content is an icon beside a label. The bindable properties push their values into
 * those private views through property-changed callbacks. The tap gesture is bound to this
 * control's own Command and CommandParameter, so a later change to either reaches the recognizer.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// A small rounded button of the activity log (text, optional icon); a tap runs Command with
    /// CommandParameter.
    /// </summary>
    public class ActivityLogButton : Frame
    {
        /// <summary>
        /// The label is only updated when Text changes. Because the default is null, an unset Text
        /// leaves the label empty.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ActivityLogButton), null,
            propertyChanged: (b, o, n) => ((ActivityLogButton)b)._label.Text = (string)n);
        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(nameof(IconSource), typeof(ImageSource), typeof(ActivityLogButton), null,
            propertyChanged: (b, o, n) => ((ActivityLogButton)b).OnIconSourceChanged());
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ActivityLogButton));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ActivityLogButton));

        readonly Label _label = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
        /// <summary>
        /// Hidden until an IconSource is set.
        /// </summary>
        readonly Image _icon = new Image { IsVisible = false, HeightRequest = 16, WidthRequest = 16 };

        public ActivityLogButton()
        {
            CornerRadius = 15;
            HasShadow = false;
            Padding = new Thickness(10, 5);
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                Children = { _icon, _label }
            };
            var tap = new TapGestureRecognizer();
            // The binding source is this control, not the BindingContext, so the tap runs whatever
            // Command is bound on the button.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(CommandParameter), source: this));
            GestureRecognizers.Add(tap);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Lets XAML give the icon as a string, which FFImageLoading's converter turns into an
        /// ImageSource.
        /// </summary>
        [TypeConverter(typeof(FFImageLoading.Forms.ImageSourceConverter))]
        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        void OnIconSourceChanged()
        {
            _icon.Source = IconSource;
            // Clearing IconSource hides the image, so the centred row then holds the label alone.
            _icon.IsVisible = IconSource != null;
        }
    }
}
