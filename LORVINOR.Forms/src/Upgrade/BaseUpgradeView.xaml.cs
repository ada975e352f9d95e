/*
 * Provides a reusable content view with three View-typed slots (header, main and footer), each
 * backed by a bindable property so pages can fill them from XAML or through bindings. The
 * constructor only loads the compiled XAML. Each property stores whatever View is assigned and
 * casts it back on read.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Upgrade
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseUpgradeView : ContentView
    {
        /// <summary>
        /// The three properties are registered with no default value and no change callback, so
        /// each slot stays null until a consumer sets it and the view runs no code of its own when
        /// a slot changes.
        /// </summary>
        public static readonly BindableProperty HeaderViewContentProperty =
            BindableProperty.Create(nameof(HeaderViewContent), typeof(View), typeof(BaseUpgradeView));
        public static readonly BindableProperty MainViewContentProperty =
            BindableProperty.Create(nameof(MainViewContent), typeof(View), typeof(BaseUpgradeView));
        public static readonly BindableProperty FooterViewContentProperty =
            BindableProperty.Create(nameof(FooterViewContent), typeof(View), typeof(BaseUpgradeView));

        public BaseUpgradeView()
        {
            InitializeComponent();
        }

        public View HeaderViewContent
        {
            set => SetValue(HeaderViewContentProperty, value);
            get => (View)GetValue(HeaderViewContentProperty);
        }

        public View MainViewContent
        {
            set => SetValue(MainViewContentProperty, value);
            get => (View)GetValue(MainViewContentProperty);
        }

        public View FooterViewContent
        {
            set => SetValue(FooterViewContentProperty, value);
            get => (View)GetValue(FooterViewContentProperty);
        }
    }
}
