/*
 * Builds the activity page's view tree in code: a header, a form bound to ActivityViewModel, and
 * Save and Delete buttons inside a scroll view. The Calories and Intensity rows take their grid
 * row from the view model.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// The page has no XAML: its view tree is built here in code (moved unchanged from
    /// ActivityPage.ActCoNavigation.cs, whose other members belong to another version and stay out of the build).
    /// </summary>
    public partial class ActivityPage
    {
        Grid Header;
        StackLayout MainStack;
        BoxView Buffer;
        ScrollView scrollView;
        Entry CaloriesEntry, DurationEntry;
        Picker IntensityPicker;
        Xamarin.Forms.TimePicker TimePicker;
        Grid IntensityRow;

        void InitializeComponent()
        {
            BoxView Underline()
            {
                var line = new BoxView { HeightRequest = 1, Color = Color.Gray };
                line.SetBinding(VisualElement.IsVisibleProperty, nameof(ActivityViewModel.EditEnabled));
                return line;
            }

            StackLayout ErrorList(string path)
            {
                var list = new StackLayout { Spacing = 0 };
                BindableLayout.SetItemTemplate(list, new DataTemplate(() =>
                {
                    var error = new Label { TextColor = Color.Red, FontSize = 12 };
                    error.SetBinding(Label.TextProperty, ".");
                    return error;
                }));
                list.SetBinding(BindableLayout.ItemsSourceProperty, path);
                return list;
            }

            // Header
            var activityIcon = new Image { HeightRequest = 40, WidthRequest = 40 };
            activityIcon.SetBinding(Image.SourceProperty, nameof(ActivityViewModel.ActivityIcon));

            var sourceImage = new Image { HeightRequest = 24, WidthRequest = 24 };
            sourceImage.SetBinding(VisualElement.IsVisibleProperty, nameof(ActivityViewModel.IsExternalActivity));
            sourceImage.SetBinding(Image.SourceProperty, nameof(ActivityViewModel.SourceImage));

            var activityType = new Label { VerticalOptions = LayoutOptions.Center, FontAttributes = FontAttributes.Bold };
            activityType.SetBinding(Label.TextProperty, nameof(ActivityViewModel.ActivityType));

            Header = new Grid
            {
                Padding = new Thickness(16),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            Header.Children.Add(activityIcon, 0, 0);
            Header.Children.Add(activityType, 1, 0);
            Header.Children.Add(sourceImage, 2, 0);

            var form = new Grid
            {
                Padding = new Thickness(16, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            // Date
            var datePicker = new DatePicker();
            datePicker.SetBinding(DatePicker.DateProperty, nameof(ActivityViewModel.Date));
            datePicker.SetBinding(VisualElement.IsEnabledProperty, nameof(ActivityViewModel.Editable));
            form.Children.Add(new Label { Text = "Date", VerticalOptions = LayoutOptions.Center }, 0, 0);
            form.Children.Add(new StackLayout { Spacing = 0, Children = { datePicker, Underline() } }, 1, 0);

            // Time
            TimePicker = new Xamarin.Forms.TimePicker();
            TimePicker.SetBinding(VisualElement.IsEnabledProperty, nameof(ActivityViewModel.Editable));
            TimePicker.SetBinding(Xamarin.Forms.TimePicker.TimeProperty, nameof(ActivityViewModel.Time));
            form.Children.Add(new Label { Text = "Time", VerticalOptions = LayoutOptions.Center }, 0, 1);
            form.Children.Add(new StackLayout { Spacing = 0, Children = { TimePicker, Underline() } }, 1, 1);

            // Duration
            DurationEntry = new ExtendedEntry { Keyboard = Keyboard.Numeric };
            DurationEntry.SetBinding(Entry.TextProperty, "ValidatableDuration.Value");
            DurationEntry.SetBinding(VisualElement.IsEnabledProperty, nameof(ActivityViewModel.Editable));
            DurationEntry.SetBinding(Entry.ReturnCommandProperty, nameof(ActivityViewModel.ReturnCommand));
            DurationEntry.SetBinding(Entry.ReturnTypeProperty, nameof(ActivityViewModel.ReturnType));
            form.Children.Add(new Label { Text = "Duration", VerticalOptions = LayoutOptions.Center }, 0, 2);
            form.Children.Add(new StackLayout
            {
                Spacing = 0,
                Children = { DurationEntry, Underline(), ErrorList("ValidatableDuration.ValidationErrors") }
            }, 1, 2);

            // Calories
            var caloriesLabel = new Label { Text = "Calories", VerticalOptions = LayoutOptions.Center };
            caloriesLabel.SetBinding(Grid.RowProperty, nameof(ActivityViewModel.CaloriesRow));
            Grid.SetColumn(caloriesLabel, 0);
            form.Children.Add(caloriesLabel);

            CaloriesEntry = new ExtendedEntry { Keyboard = Keyboard.Numeric };
            CaloriesEntry.SetBinding(Entry.TextProperty, "ValidatableCalories.Value");
            CaloriesEntry.SetBinding(Entry.PlaceholderProperty, nameof(ActivityViewModel.CaloriesHintText));
            CaloriesEntry.SetBinding(VisualElement.IsEnabledProperty, nameof(ActivityViewModel.Editable));
            CaloriesEntry.SetBinding(Entry.ReturnCommandProperty, nameof(ActivityViewModel.ReturnCommand));
            CaloriesEntry.SetBinding(Entry.ReturnTypeProperty, nameof(ActivityViewModel.ReturnType));
            var caloriesStack = new StackLayout
            {
                Spacing = 0,
                Children = { CaloriesEntry, Underline(), ErrorList("ValidatableCalories.ValidationErrors") }
            };
            caloriesStack.SetBinding(Grid.RowProperty, nameof(ActivityViewModel.CaloriesRow));
            Grid.SetColumn(caloriesStack, 1);
            form.Children.Add(caloriesStack);

            // Intensity
            var intensityLabel = new Label { Text = "Intensity", VerticalOptions = LayoutOptions.Center };
            intensityLabel.SetBinding(Grid.RowProperty, nameof(ActivityViewModel.IntensityRow));
            intensityLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ActivityViewModel.IntensityVisible));
            Grid.SetColumn(intensityLabel, 0);
            form.Children.Add(intensityLabel);

            var intensityString = new Label { VerticalOptions = LayoutOptions.Center };
            intensityString.SetBinding(Label.TextProperty, nameof(ActivityViewModel.IntensitySelected));
            intensityString.SetBinding(Grid.RowProperty, nameof(ActivityViewModel.IntensityRow));
            intensityString.SetBinding(VisualElement.IsVisibleProperty, nameof(ActivityViewModel.IntensityStringVisible));
            Grid.SetColumn(intensityString, 1);
            form.Children.Add(intensityString);

            IntensityPicker = new Picker();
            IntensityPicker.SetBinding(Picker.ItemsSourceProperty, nameof(ActivityViewModel.Intensities));
            IntensityPicker.SetBinding(Picker.SelectedItemProperty, nameof(ActivityViewModel.IntensitySelected));
            IntensityPicker.SetBinding(VisualElement.IsEnabledProperty, nameof(ActivityViewModel.Editable));
            IntensityPicker.SetBinding(VisualElement.IsVisibleProperty, nameof(ActivityViewModel.IntensityPickerVisible));
            var intensityStack = new StackLayout { Spacing = 0, Children = { IntensityPicker, Underline() } };
            intensityStack.SetBinding(Grid.RowProperty, nameof(ActivityViewModel.IntensityRow));
            Grid.SetColumn(intensityStack, 1);
            form.Children.Add(intensityStack);

            // Buttons
            var saveButton = new Button { Text = "Save" };
            saveButton.SetBinding(Button.CommandProperty, nameof(ActivityViewModel.SaveCommand));
            saveButton.SetBinding(VisualElement.IsVisibleProperty, nameof(ActivityViewModel.EditEnabled));
            saveButton.SetBinding(VisualElement.IsEnabledProperty, nameof(ActivityViewModel.Editable));

            var deleteButton = new Button { Text = "Delete" };
            deleteButton.SetBinding(Button.CommandProperty, nameof(ActivityViewModel.DeleteCommand));
            deleteButton.SetBinding(VisualElement.IsVisibleProperty, nameof(ActivityViewModel.Removable));
            deleteButton.SetBinding(VisualElement.IsEnabledProperty, nameof(ActivityViewModel.Removable));

            Buffer = new BoxView { HeightRequest = 40 };

            MainStack = new StackLayout
            {
                Children = { Header, form, saveButton, deleteButton, Buffer }
            };

            scrollView = new ScrollView { Content = MainStack };
            Content = scrollView;
        }
    }
}
