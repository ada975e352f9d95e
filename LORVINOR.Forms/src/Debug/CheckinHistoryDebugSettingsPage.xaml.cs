using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Debug
{
    /// <summary>
    /// A page that is used to set debug settings for the checkin history service. 
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [RequiredFeatures(new[] { "ShowDebugPage" })]
    public partial class CheckinHistoryDebugSettingsPage : ContentPageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckinHistoryDebugSettingsPage"/> class.
        /// </summary>
        public CheckinHistoryDebugSettingsPage()
        {
            InitializeComponent();
            // The XAML declares x:DataType as this view model type, so its compiled bindings
            // expect exactly this binding context.
            BindingContext = new CheckinHistoryDebugSettingsViewModel(this);
        }
    }
}
