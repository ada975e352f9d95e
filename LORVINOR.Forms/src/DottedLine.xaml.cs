using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DottedLine : ContentView
    {
        /// <summary>
        /// The default color is read once when the type initializes, so app styles must be loaded
        /// before first use.
        /// </summary>
        public static readonly BindableProperty ColorProperty =
        BindableProperty.Create(nameof(Color), typeof(Color), typeof(DottedLine), ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurpleLight));

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public DottedLine()
        {
            InitializeComponent();
        }
    }
}
