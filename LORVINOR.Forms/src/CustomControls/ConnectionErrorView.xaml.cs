/*
 * A Grid-based error view with a bindable text and accent color; assigning PrimaryColor recolors
 * the WiFiImage icon by giving it a fresh string replacement map.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConnectionErrorView : Grid
    {
        /// <summary>
        /// The only key in the replacement map, i.e. the icon color text that gets swapped.
        /// </summary>
        private const string DefaultWiFiIconColor = "#9C93A3";

        /// <summary>
        /// Xamarin calls PrimaryColorPropertyChanged only when the value changes, so the default
        /// color leaves the icon's map untouched.
        /// </summary>
        public static readonly BindableProperty PrimaryColorProperty = BindableProperty.Create(
            nameof(PrimaryColor),
            typeof(Color),
            typeof(ConnectionErrorView),
            default(Color),
            BindingMode.OneWay,
            null,
            PrimaryColorPropertyChanged);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(ConnectionErrorView),
            default(string),
            BindingMode.OneWay);

        public ConnectionErrorView()
        {
            // Creates WiFiImage, which PrimaryColorPropertyChanged later writes to.
            InitializeComponent();
        }

        public Color PrimaryColor
        {
            get => (Color)GetValue(PrimaryColorProperty);
            set => SetValue(PrimaryColorProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        private static void PrimaryColorPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (ConnectionErrorView)bindable;
            var newColor = (Color)newvalue;

            // Each change replaces the whole map, always keyed on the original default color
            // rather than the previous choice, so repeated color changes stay consistent.
            view.WiFiImage.ReplaceStringMap = new Dictionary<string, string>
            {
                { DefaultWiFiIconColor, newColor.ToHex() },
            };
        }
    }
}
