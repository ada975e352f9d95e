using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlFilePath("ClubInfo/ClubHoursView.xaml")]
    public partial class ClubHoursView : ContentView
    {
        public ClubHoursView(ClubInfoViewModel clubInfoViewModel)
        {
            // Set before InitializeComponent so XAML bindings find the model when created.
            BindingContext = clubInfoViewModel;
            InitializeComponent();
        }

        public ClubHoursView()
        {
            InitializeComponent();
        }
    }
}
