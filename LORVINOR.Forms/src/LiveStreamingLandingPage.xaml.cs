/*
 * Binds the page to a view model that holds a reference to the page, and has that view model check
 * the internet connection each time the page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiveStreamingLandingPage : ContentPageBase
    {
        public LiveStreamingLandingPage()
        {
            // The context is set before InitializeComponent, so XAML bindings resolve against the
            // view model as they are created.
            BindingContext = new LiveStreamingLandingViewModel(this);
            InitializeComponent();

            NavigationBarBGColor = Color.Transparent;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // If the binding context has been replaced by another type, the cast yields null and
            // the check is skipped.
            var viewmodel = BindingContext as LiveStreamingLandingViewModel;
            viewmodel?.CheckInternetConnection();
        }
    }
}
