/*
 * Builds one inbox row in code: a grid with the subject and date on the left and the delete button
 * on the right, with the labels bound to the message in the binding context. Both commands are
 * bindable properties of the row itself. The delete button and the tap recognizer bind to them
 * with the row as their source, so a list can set the commands on each row while the message stays
 * the binding context.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace LORVINOR.Forms.Messages
{
    /// <summary>
    /// One inbox message (its binding context): subject and date, bold while unread. A tap runs
    /// MessageSelectedCommand with the message; where DeleteMessageCommand is set, a delete button
    /// runs it with the message's Id.
    /// </summary>
    public class InboxMessageView : ContentView
    {
        public static readonly BindableProperty MessageSelectedCommandProperty = BindableProperty.Create(nameof(MessageSelectedCommand), typeof(ICommand), typeof(InboxMessageView));
        /// <summary>
        /// The delete button appears only while a command is assigned and hides again when the
        /// command is set back to null.
        /// </summary>
        public static readonly BindableProperty DeleteMessageCommandProperty = BindableProperty.Create(nameof(DeleteMessageCommand), typeof(ICommand), typeof(InboxMessageView),
            propertyChanged: (b, o, n) => ((InboxMessageView)b)._deleteButton.IsVisible = n != null);

        /// <summary>
        /// Created hidden, so rows without a delete command show no button.
        /// </summary>
        readonly DeleteButtonView _deleteButton = new DeleteButtonView { IsVisible = false };

        public InboxMessageView()
        {
            var subject = new Label();
            subject.SetBinding(Label.TextProperty, "Subject");
            // IsRead true gives normal weight; false or a non-bool value gives bold.
            subject.SetBinding(Label.FontAttributesProperty, new Binding("IsRead", converter: new ReadToFontAttributesConverter()));
            var date = new Label { FontSize = 12 };
            // {0:d} prints the short date in the current culture, without the time.
            date.SetBinding(Label.TextProperty, new Binding("StartDate", stringFormat: "{0:d}"));
            _deleteButton.SetBinding(DeleteButtonView.DeleteMessageCommandProperty, new Binding(nameof(DeleteMessageCommand), source: this));

            var grid = new Grid { Padding = new Thickness(10) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.Children.Add(new StackLayout { Children = { subject, date } }, 0, 0);
            grid.Children.Add(_deleteButton, 1, 0);
            Content = grid;

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(MessageSelectedCommand), source: this));
            // The "." path binds to the whole binding context, so the command receives the message
            // object itself.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            GestureRecognizers.Add(tap);
        }

        public ICommand MessageSelectedCommand
        {
            get => (ICommand)GetValue(MessageSelectedCommandProperty);
            set => SetValue(MessageSelectedCommandProperty, value);
        }

        public ICommand DeleteMessageCommand
        {
            get => (ICommand)GetValue(DeleteMessageCommandProperty);
            set => SetValue(DeleteMessageCommandProperty, value);
        }

        class ReadToFontAttributesConverter : IValueConverter
        {
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return value is bool isRead && isRead ? FontAttributes.None : FontAttributes.Bold;
            }

            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // A Label's font attributes bind one way by default, so ConvertBack is not called
                // here.
                throw new System.NotImplementedException();
            }
        }
    }
}
