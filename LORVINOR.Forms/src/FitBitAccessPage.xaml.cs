/*
 * Shows a compiled XAML page that hands itself, a wearable source and a completion source to a new
 * FitBitAccessViewModel, and gives the page a transparent navigation bar.
 */
using System.Threading.Tasks;
using LORVINOR.Core;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FitBitAccessPage : ContentPageBase
    {
        public FitBitAccessPage(IWearableSource wearable, TaskCompletionSource<bool> taskCompletion)
        {
            InitializeComponent();
            // The page never completes the completion source itself; it only passes it on to the
            // view model.
            BindingContext = new FitBitAccessViewModel(this, wearable, taskCompletion);
            NavigationBarBGColor = Xamarin.Forms.Color.Transparent;
        }
    }
}
