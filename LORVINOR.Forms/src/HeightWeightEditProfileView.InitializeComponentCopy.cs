/*
 * Builds the height and weight editor in code: each row pairs a metric and an imperial picker,
 * bound to ShowCmInput or ShowKgInput and hidden by an inverse trigger, and a completion button
 * tap runs HeightWeightCommand.
 */
using Xamarin.Forms;
using LORVINOR.Forms;
using FFImageLoading.Forms;

namespace LORVINOR.Forms
{
    public partial class HeightWeightEditProfileView : ContentView
    {
        public HeightWeightEditProfileView()
        {
            // Calls the private InitializeComponent below, which creates every control in code and
            // assigns CmInput, FtInput, WeightLbInput, WeightKgInput and CompletionButton.
            InitializeComponent();
        }

        #region Methods
        /// <summary>
        /// ShowCmInput and ShowKgInput each choose which of a row's two pickers shows.
        /// </summary>
        private void InitializeComponent()
        {
            var heightTitle = new Label { Text = "Height" };
            heightTitle.SetBinding(ScaleProperty, nameof(HeightWeightViewModel.LayoutScalingFactor));

            var weightTitle = new Label { Text = "Weight" };
            weightTitle.SetBinding(ScaleProperty, nameof(HeightWeightViewModel.LayoutScalingFactor));

            var buttonLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            buttonLabel.SetBinding(ScaleProperty, nameof(HeightWeightViewModel.LayoutScalingFactor));
            buttonLabel.SetBinding(Label.TextProperty, nameof(HeightWeightViewModel.ButtonText));

            CmInput = new ExtendedPicker { HorizontalOptions = LayoutOptions.FillAndExpand };
            CmInput.SetBinding(Picker.ItemsSourceProperty, nameof(HeightWeightViewModel.HeightCmOptions));
            CmInput.SetBinding(Picker.SelectedItemProperty, nameof(HeightWeightViewModel.SelectedCm));
            CmInput.SetBinding(IsVisibleProperty, nameof(HeightWeightViewModel.ShowCmInput));
            CmInput.SetBinding(IsEnabledProperty, nameof(HeightWeightViewModel.PickerEnabled));

            FtInput = new ExtendedPicker { HorizontalOptions = LayoutOptions.FillAndExpand };
            FtInput.SetBinding(Picker.ItemsSourceProperty, nameof(HeightWeightViewModel.HeightFtOptions));
            FtInput.SetBinding(Picker.SelectedItemProperty, nameof(HeightWeightViewModel.SelectedFeet));
            FtInput.Triggers.Add(new DataTrigger(typeof(ExtendedPicker))
            {
                Binding = new Binding(nameof(HeightWeightViewModel.ShowCmInput)),
                Value = true,
                Setters = { new Setter { Property = IsVisibleProperty, Value = false } }
            });
            FtInput.SetBinding(IsEnabledProperty, nameof(HeightWeightViewModel.PickerEnabled));

            var heightUnits = new StackLayout { Orientation = StackOrientation.Horizontal };
            heightUnits.SetBinding(BindableLayout.ItemsSourceProperty, nameof(HeightWeightViewModel.HeightUnitList));
            BindableLayout.SetItemTemplate(heightUnits, CreateHeightUnitTemplate());

            var heightRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { CmInput, FtInput, heightUnits }
            };

            WeightLbInput = new ExtendedPicker { HorizontalOptions = LayoutOptions.FillAndExpand };
            WeightLbInput.SetBinding(Picker.ItemsSourceProperty, nameof(HeightWeightViewModel.WeightLbOptions));
            WeightLbInput.SetBinding(Picker.SelectedItemProperty, nameof(HeightWeightViewModel.SelectedLbs));
            WeightLbInput.Triggers.Add(new DataTrigger(typeof(ExtendedPicker))
            {
                Binding = new Binding(nameof(HeightWeightViewModel.ShowKgInput)),
                Value = true,
                Setters = { new Setter { Property = IsVisibleProperty, Value = false } }
            });
            WeightLbInput.SetBinding(IsEnabledProperty, nameof(HeightWeightViewModel.PickerEnabled));

            WeightKgInput = new ExtendedPicker { HorizontalOptions = LayoutOptions.FillAndExpand };
            WeightKgInput.SetBinding(Picker.ItemsSourceProperty, nameof(HeightWeightViewModel.WeightKgOptions));
            WeightKgInput.SetBinding(Picker.SelectedItemProperty, nameof(HeightWeightViewModel.SelectedKg));
            WeightKgInput.SetBinding(IsVisibleProperty, nameof(HeightWeightViewModel.ShowKgInput));
            WeightKgInput.SetBinding(IsEnabledProperty, nameof(HeightWeightViewModel.PickerEnabled));

            var weightUnits = new StackLayout { Orientation = StackOrientation.Horizontal };
            weightUnits.SetBinding(BindableLayout.ItemsSourceProperty, nameof(HeightWeightViewModel.WeightUnitList));
            BindableLayout.SetItemTemplate(weightUnits, CreateWeightUnitTemplate());

            var weightRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { WeightLbInput, WeightKgInput, weightUnits }
            };

            var completionTap = new TapGestureRecognizer();
            completionTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(HeightWeightViewModel.HeightWeightCommand));

            CompletionButton = new ExtendedContentView { Content = buttonLabel };
            CompletionButton.GestureRecognizers.Add(completionTap);

            Content = new StackLayout
            {
                Children = { heightTitle, heightRow, weightTitle, weightRow, CompletionButton }
            };
        }
        #endregion
    }
}
