/*
 * Builds this entry control's layout in code: a padded grid holding an icon, a text field overlaid
 * by a value label and title, then an underline, error label and hidden pickers, mostly bound to
 * the control's own properties.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class EntryWithError : ContentView
    {
        ContentView View;
        Grid BackgroundStack;
        BoxView BackgroundBox, LineError;
        FFImageLoading.Svg.Forms.SvgCachedImage LeftIconImage, RightIconImage;
        ExtendedEntry TextField;
        Label TextLabel, LabelTitle, LabelError;
        Picker HiddenPicker;
        DatePicker HiddenDatePicker;
        TimePicker HiddenTimePicker;
        bool unIgnoreHiddenDatetask = true, unIgnoreHiddenDateTest, unIgnoreHiddenTimetask = true, unIgnoreHiddenTimeTest;
        Color _titleColor, _errorColor, _activeBackground, _inactiveBackground;

        /// <summary>
        /// Each binding names View, which is this control, as its source, so the bindings do not
        /// depend on the BindingContext.
        /// </summary>
        void InitializeComponent()
        {
            View = this;
            BackgroundStack = new Grid();
            BackgroundBox = new BoxView();
            LeftIconImage = new FFImageLoading.Svg.Forms.SvgCachedImage();
            TextField = new ExtendedEntry();
            TextLabel = new Label();
            LabelTitle = new Label();
            RightIconImage = new FFImageLoading.Svg.Forms.SvgCachedImage();
            LineError = new BoxView();
            LabelError = new Label();
            HiddenPicker = new Picker();
            HiddenDatePicker = new DatePicker();
            HiddenTimePicker = new TimePicker();

            Resources["InverseBoolConverter"] = new InverseBoolConverter();

            StackLayout viewStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0
            };

            BackgroundStack.VerticalOptions = LayoutOptions.FillAndExpand;
            BackgroundStack.HorizontalOptions = LayoutOptions.FillAndExpand;
            BackgroundStack.RowSpacing = 0;
            BackgroundStack.ColumnSpacing = 0;
            BackgroundStack.IsClippedToBounds = true;
            BackgroundStack.Padding = new Thickness(10, 20, 5, 0);

            BackgroundStack.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });
            BackgroundStack.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });
            BackgroundStack.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += Handle_Tapped;

            BackgroundStack.GestureRecognizers.Add(tapGestureRecognizer);
            BackgroundBox.Margin = new Thickness(
                -10,
                -20,
                -5,
                0);
            BackgroundBox.BackgroundColor = Color.FromRgba(36, 18, 52, 12);
            BackgroundBox.CornerRadius = (CornerRadius)new CornerRadiusTypeConverter().ConvertFromInvariantString("4");
            BackgroundBox.TranslationY = 4;
            Grid.SetColumn(BackgroundBox, 0);
            Grid.SetColumnSpan(BackgroundBox, 3);

            BackgroundStack.Children.Add(BackgroundBox);

            Grid.SetColumn(LeftIconImage, 0);
            LeftIconImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding("LeftIconSource", source: View));
            LeftIconImage.IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("False");
            LeftIconImage.Aspect = Aspect.AspectFit;
            LeftIconImage.SetBinding(VisualElement.WidthRequestProperty, new Binding("LeftIconSize", source: View));
            LeftIconImage.SetBinding(VisualElement.HeightRequestProperty, new Binding("LeftIconSize", source: View));
            LeftIconImage.Margin = new Thickness(
                0,
                -15,
                10,
                0);
            LeftIconImage.VerticalOptions = LayoutOptions.Center;
            LeftIconImage.AutomationId = "Icon";

            BackgroundStack.Children.Add(LeftIconImage);

            Grid fieldViewStack = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 45
            };

            Grid.SetColumn(fieldViewStack, 1);

            TextField.TextColor = (Xamarin.Forms.Color)Application.Current.Resources["Global-Colors-TextDark-Black"];
            TextField.FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-Body"];
            TextField.SetBinding(Entry.FontSizeProperty, new Binding("FontSize", source: View));
            TextField.SetBinding(Entry.TextProperty, new Binding("Text", source: View));
            TextField.SetBinding(Entry.PlaceholderProperty, new Binding("Placeholder", source: View));
            TextField.SetBinding(Entry.ReturnCommandProperty, new Binding("ReturnCommand", source: View));
            TextField.SetBinding(ExtendedEntry.DoneButtonEnabledProperty, new Binding("DoneButtonEnabled", source: View));
            TextField.SetBinding(Entry.ReturnTypeProperty, new Binding("ReturnType", source: View));
            TextField.SetBinding(Entry.IsPasswordProperty, new Binding("IsPassword", source: View));
            TextField.SetBinding(InputView.KeyboardProperty, new Binding("Keyboard", source: View));
            TextField.SetBinding(InputView.MaxLengthProperty, new Binding("MaxLenght", source: View));
            TextField.InputTransparent = false;
            TextField.HideEntryLineAndroid = true;
            TextField.Unfocused += Handle_Unfocused;
            TextField.Focused += Handle_Focused;
            TextField.Margin = new Thickness(0);

            TextField.HideBorderEnabled = true;
            TextField.HasTextPaddingAndroid = false;

            TextField.AutomationId = "Field";

            DataTrigger dataTrigger = new DataTrigger(typeof(ExtendedEntry));
            dataTrigger.Binding = new Binding("IsDatePickerField", source: View);
            dataTrigger.Value = "True";

            dataTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = new Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("False") });

            TextField.Triggers.Add(dataTrigger);

            dataTrigger = new DataTrigger(typeof(ExtendedEntry));
            dataTrigger.Binding = new Binding("IsTimePickerField", source: View);
            dataTrigger.Value = "True";

            dataTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = new Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("False") });

            TextField.Triggers.Add(dataTrigger);

            dataTrigger = new DataTrigger(typeof(ExtendedEntry));
            dataTrigger.Binding = new Binding("IsPickerField", source: View);
            dataTrigger.Value = "True";

            dataTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = new Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("False") });

            TextField.Triggers.Add(dataTrigger);

            fieldViewStack.Children.Add(TextField);

            TextLabel.SetBinding(Label.TextProperty, new Binding("Text", source: View));
            TextLabel.TextColor = (Xamarin.Forms.Color)Application.Current.Resources["Global-Colors-TextDark-Black"];
            TextLabel.FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-Body"];
            TextLabel.SetBinding(Label.FontSizeProperty, new Binding("FontSize", source: View));
            TextLabel.IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("False");
            TextLabel.VerticalOptions = LayoutOptions.Center;
            TextLabel.AutomationId = "Value";

            DataTrigger textLabelDateTrigger = new DataTrigger(typeof(Label));
            textLabelDateTrigger.Binding = new Binding("IsDatePickerField", source: View);
            textLabelDateTrigger.Value = "True";

            textLabelDateTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = new Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("True") });

            TextLabel.Triggers.Add(textLabelDateTrigger);

            textLabelDateTrigger = new DataTrigger(typeof(Label));
            textLabelDateTrigger.Binding = new Binding("IsTimePickerField", source: View);
            textLabelDateTrigger.Value = "True";

            textLabelDateTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = new Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("True") });

            TextLabel.Triggers.Add(textLabelDateTrigger);

            textLabelDateTrigger = new DataTrigger(typeof(Label));
            textLabelDateTrigger.Binding = new Binding("IsPickerField", source: View);
            textLabelDateTrigger.Value = "True";

            textLabelDateTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = new Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString("True") });

            TextLabel.Triggers.Add(textLabelDateTrigger);

            fieldViewStack.Children.Add(TextLabel);

            LabelTitle.SetBinding(Label.TextProperty, new Binding("TitleText", source: View));
            LabelTitle.VerticalOptions = LayoutOptions.Center;
            LabelTitle.AutomationId = "Title";

            fieldViewStack.Children.Add(LabelTitle);

            BackgroundStack.Children.Add(fieldViewStack);

            Grid.SetColumn(RightIconImage, 2);
            RightIconImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding("RightIconSource", source: View));
            RightIconImage.Margin = new Thickness(
                5,
                -15,
                10,
                0);
            RightIconImage.VerticalOptions = LayoutOptions.Center;
            RightIconImage.SetBinding(VisualElement.WidthRequestProperty, new Binding("RightIconWidth", source: View));
            RightIconImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRigthIconVisible", source: View));

            BackgroundStack.Children.Add(RightIconImage);

            viewStack.Children.Add(BackgroundStack);

            LineError.HorizontalOptions = LayoutOptions.FillAndExpand;
            LineError.HeightRequest = 1;
            LineError.Color = (Xamarin.Forms.Color)Application.Current.Resources["Global-Colors-PFPurple"];

            viewStack.Children.Add(LineError);

            LabelError.SetBinding(Label.TextProperty, new Binding("ErrorMessage", source: View));
            LabelError.TextColor = (Xamarin.Forms.Color)Application.Current.Resources["Global-Colors-ErrorMessage"];
            LabelError.VerticalOptions = LayoutOptions.Center;
            LabelError.Margin = new Thickness(10, 0, 0, 0);
            LabelError.FontFamily = (string)Application.Current.Resources["Global-Fonts-FontName-Body"];
            LabelError.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13.0");
            LabelError.AutomationId = "ErrorText";

            viewStack.Children.Add(LabelError);

            HiddenPicker.IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("False");
            HiddenPicker.Unfocused += Handle_Unfocused;
            HiddenPicker.Focused += Handle_Focused;
            HiddenPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("ItemsSource", source: View));

            viewStack.Children.Add(HiddenPicker);

            HiddenDatePicker.IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("False");
            HiddenDatePicker.Format = (string)Application.Current.Resources["Global-Constants-DateFormat"];
            HiddenDatePicker.SetBinding(DatePicker.DateProperty, new Binding("Date", source: View));
            HiddenDatePicker.Unfocused += Handle_Unfocused;
            HiddenDatePicker.SetBinding(DatePicker.MaximumDateProperty, new Binding("MaxDate", source: View));
            HiddenDatePicker.SetBinding(DatePicker.MinimumDateProperty, new Binding("MinDate", source: View));
            HiddenDatePicker.Focused += Handle_Focused;

            viewStack.Children.Add(HiddenDatePicker);

            HiddenTimePicker.IsVisible = (bool)new VisualElement.VisibilityConverter().ConvertFromInvariantString("False");
            HiddenTimePicker.Format = (string)Application.Current.Resources["Global-Constants-TimeFormat"];
            HiddenTimePicker.SetBinding(TimePicker.TimeProperty, new Binding("Time", source: View));
            HiddenTimePicker.Unfocused += Handle_Unfocused;
            HiddenTimePicker.Focused += Handle_Focused;

            viewStack.Children.Add(HiddenTimePicker);

            Content = viewStack;
        }
    }
}
