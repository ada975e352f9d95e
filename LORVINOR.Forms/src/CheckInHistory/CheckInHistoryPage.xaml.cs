/*
 * Xamarin.Forms page whose constructor gives a new view model a reference to the page, and which
 * asks that view model to cancel loading when the page disappears.
 */
using LORVINOR.Forms.CheckInHistory;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.CheckInHistory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckInHistoryPage : ContentPageBase
    {
        public CheckInHistoryPage()
        {
            InitializeComponent();
            BindingContext = new CheckInHistoryViewModel(this);
            NavigationBarBGColor = Color.Transparent;
        }
        
        protected override void OnDisappearing()
        {
            // The type pattern skips cancelling if the binding context has since been replaced or
            // cleared.
            if (this.BindingContext is CheckInHistoryViewModel checkInHistoryViewModel)
                checkInHistoryViewModel.CancelLoading();

            base.OnDisappearing();
        }
    }
}
