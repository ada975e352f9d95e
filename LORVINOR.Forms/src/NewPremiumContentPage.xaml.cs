using LORVINOR.Utilities;
#if (USE_MOCK_API)
using LORVINOR.APIProxy.Mock;
#else
using LORVINOR.APIProxy.GALDALIN;
#endif
using System.Net.Http.Headers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace LORVINOR.Forms
{
    /// <summary>
    /// Premium content is defined here and managed in the viewmodel.
    /// Static default content is also defined here.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewPremiumContentPage : ContentPageBase
    {
        NewPremiumContentViewModel viewModel;
        private FloatingButtonAnimation _floatingButtonAnimation;
        public NewPremiumContentPage() : base(){
            InitializeComponent();

            viewModel = new NewPremiumContentViewModel(this, Core.Dependencies.GALDALINServices);
            BindingContext = viewModel;
            predefinedContentView.BindingContext = viewModel;
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
            NavigationBarBGColor = Color.Transparent;

            _floatingButtonAnimation = new FloatingButtonAnimation(FilterPillboxButton, ScrollView, this);
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DisplayError")
            {
                Device.BeginInvokeOnMainThread(()=> {
                    if (sender is NewPremiumContentViewModel vm)
                    {
                        InputTransparent = vm.DisplayError;
                    }
                });
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (PageActuallyAppeared)
            {
                // don't allow interaction with the page as the error is being displayed
                InputTransparent = viewModel.DisplayError;
            }
        }
    }
}
