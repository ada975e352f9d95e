/*
 * Page that shows Apple Health access, giving its view model the page itself, the wearable source
 * and the caller's completion source.
 */
using LORVINOR.Core;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public partial class AppleHealthAccessPage : ContentPageBase
    {
        public AppleHealthAccessPage(IWearableSource wearable, TaskCompletionSource<bool> taskCompletion)
        {
            InitializeComponent();
            // The page never completes the task, so a caller awaiting it relies on the view model
            // to set its result.
            BindingContext = new AppleHealthAccessViewModel(this, wearable, taskCompletion);
            NavigationBarBGColor = Color.Transparent;
        }
    }
}
