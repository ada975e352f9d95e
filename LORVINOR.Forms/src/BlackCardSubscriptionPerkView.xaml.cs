/*
 * A StackLayout view built from compiled XAML that exposes a perk's text and SVG icon source as
 * bindable string properties for data binding.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BlackCardSubscriptionPerkView : StackLayout
    {
        /// <summary>
        /// Attached, defaulting to an empty string, and two-way by default, so a binding with no
        /// explicit mode also writes back to its source.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.CreateAttached(
                propertyName: "Text",
                returnType: typeof(string),
                declaringType: typeof(BlackCardSubscriptionPerkView),
                defaultValue: string.Empty,
                defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty SvgIconSourceProperty =
            BindableProperty.CreateAttached(
                propertyName: "SvgIconSource",
                returnType: typeof(string),
                declaringType: typeof(BlackCardSubscriptionPerkView),
                defaultValue: string.Empty,
                defaultBindingMode: BindingMode.TwoWay);

        public BlackCardSubscriptionPerkView()
        {
            // Builds the children declared in the XAML, so it must run before any of them is used.
            InitializeComponent();
        }

        public string Text
        {
            set
            {
                SetValue(TextProperty, value);
                // The caller's member name makes this notify under "Text" once the value is
                // stored.
                OnPropertyChanged();
            }
            get => (string)GetValue(TextProperty);
        }

        public string SvgIconSource
        {
            set
            {
                SetValue(SvgIconSourceProperty, value);
                // Notifies under "SvgIconSource", as Text does.
                OnPropertyChanged();
            }
            get => (string)GetValue(SvgIconSourceProperty);
        }
    }
}
