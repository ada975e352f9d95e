/*
 * A white, shadowed pill with a localized label. A tap gesture, whose command is bound to this
 * control's own Command property, runs whatever command the page supplies.
 */
using System.Windows.Input;
using LORVINOR.Forms.Resources;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The floating "Filters" pill of the workout lists; a tap runs Command.
    /// </summary>
    public class FilterPillbox : Frame
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(FilterPillbox));

        public FilterPillbox()
        {
            CornerRadius = 20;
            HasShadow = true;
            Padding = new Thickness(20, 10);
            BackgroundColor = Color.White;
            Content = new Label { Text = Strings.FilterPillboxText, HorizontalTextAlignment = TextAlignment.Center };
            var tap = new TapGestureRecognizer();
            // A binding with the control as its source, rather than a one-time copy of Command,
            // lets a command set or replaced later still reach the tap; with no command, a tap
            // does nothing.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            GestureRecognizers.Add(tap);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
    }
}
