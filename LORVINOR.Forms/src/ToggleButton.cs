/*
 * Two-state button face: a content view holding one centred label whose text and colours follow
 * IsSelected. RefreshDisplay copies Text into the label and picks the selected or unselected
 * foreground and background pair. It runs from the constructor, from the Text and IsSelected
 * setters, and from the OnPropertyChanged override, which handles values set by bindings that
 * bypass those setters. The four colours default to ResourceHelper entries and are read only when
 * a refresh runs.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class ToggleButton : ExtendedContentView
    {
        #region Bindable Properties

        /// <summary>
        /// Defaults are fetched through ResourceHelper once, when the class's static fields are
        /// initialized.
        /// </summary>
        public static readonly BindableProperty SelectedBGProperty = BindableProperty.Create(
            "SelectedBG",
            typeof(Color),
            typeof(ToggleButton),
            defaultValue: ResourceHelper.Get(ResourceKeys.Global_Colors_PFPurple),
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty SelectedFGProperty = BindableProperty.Create(
            "SelectedFG",
            typeof(Color),
            typeof(ToggleButton),
            ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_CardBackground),
            BindingMode.TwoWay);

        public static readonly BindableProperty UnselectedBGProperty = BindableProperty.Create(
            "UnselectedBG",
            typeof(Color),
            typeof(ToggleButton),
            ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurpleFaded),
            BindingMode.TwoWay);

        public static readonly BindableProperty UnselectedFGProperty = BindableProperty.Create(
            "UnselectedFG",
            typeof(Color),
            typeof(ToggleButton),
            ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple),
            BindingMode.TwoWay);

        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(
            "IsSelected",
            typeof(bool),
            typeof(ToggleButton),
            false,
            BindingMode.TwoWay);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            "Text",
            typeof(string),
            typeof(ToggleButton),
            string.Empty,
            BindingMode.TwoWay);

        #endregion

        /// <summary>
        /// Sole child and content of the button; it must exist before any RefreshDisplay call,
        /// since that method writes to it directly.
        /// </summary>
        private ScalingLabel innerLabel;

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set
            {
                // RefreshDisplay only reapplies current values, so running it here and again from
                // OnPropertyChanged for the same change leaves the same state.
                SetValue(IsSelectedProperty, value);
                RefreshDisplay();
            }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set
            {
                SetValue(TextProperty, value);
                RefreshDisplay();
            }
        }

        /// <summary>
        /// Colour changes do not call RefreshDisplay; a new colour appears at the next change to
        /// IsSelected or Text.
        /// </summary>
        public Color SelectedBG
        {
            get { return (Color)GetValue(SelectedBGProperty); }
            set { SetValue(SelectedBGProperty, value); }
        }

        public Color SelectedFG
        {
            get { return (Color)GetValue(SelectedFGProperty); }
            set { SetValue(SelectedFGProperty, value); }
        }

        public Color UnselectedBG
        {
            get { return (Color)GetValue(UnselectedBGProperty); }
            set { SetValue(UnselectedBGProperty, value); }
        }

        public Color UnselectedFG
        {
            get { return (Color)GetValue(UnselectedFGProperty); }
            set { SetValue(UnselectedFGProperty, value); }
        }

        public ToggleButton()
        {
            // Label that fills the button and centres its text, with casing left as given.
            innerLabel = new ScalingLabel()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.FillAndExpand,
                TextCase = ExtendedLabel.Casing.None,
                FontSize = 15,
                BaselineWidth = 110,
            };

            Content = innerLabel;

            // Zero padding lets the label fill the whole button area.
            Padding = new Thickness(0);

            // Applies the default text and unselected colours, since IsSelected starts false.
            RefreshDisplay();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Values set through bindings or XAML go through SetValue and never reach the setters
            // above, so this check is what updates the display for them. Other names, such as
            // Content or Padding raised during construction, are ignored.
            if (propertyName == IsSelectedProperty.PropertyName ||
                propertyName == TextProperty.PropertyName)
            {
                RefreshDisplay();
            }
        }

        private void RefreshDisplay()
        {
            // Text is copied on every refresh, so a change to either IsSelected or Text rewrites
            // both the text and the colours.
            innerLabel.Text = Text;

            // Selected uses SelectedFG and SelectedBG, otherwise UnselectedFG and UnselectedBG;
            // the foreground goes to the label and the background to the button itself.
            if (IsSelected)
            {
                innerLabel.TextColor = SelectedFG;
                BackgroundColor = SelectedBG;
            }
            else
            {
                innerLabel.TextColor = UnselectedFG;
                BackgroundColor = UnselectedBG;
            }
        }
    }
}
