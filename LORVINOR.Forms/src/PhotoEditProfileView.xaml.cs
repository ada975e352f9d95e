/*
 * Defines a XAML-compiled content view that loads its markup and, when given a view model, binds
 * to it.
 */
using LORVINOR.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoEditProfileView : ContentView
    {
        public PhotoEditProfileView()
        {
            InitializeComponent();
        }

        public PhotoEditProfileView(ViewModelBase viewModel)
        {
            InitializeComponent();

            // Set after InitializeComponent, so the bindings declared in the XAML resolve against
            // this view model.
            this.BindingContext = viewModel;
        }
    }
}
