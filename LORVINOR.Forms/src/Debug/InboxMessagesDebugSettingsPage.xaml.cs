using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Debug
{
    [RequiredFeatures(new string[] { "ShowDebugPage" })]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InboxMessagesDebugSettingsPage : ContentPageBase
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Parameterless constructor for InboxMessagesDebugSettingsPage. This constructor 
        /// instantiates the ViewModel for InboxMessagesDebugSettings and binds it
        /// to this ContentPage for use in MVVM.
        /// </summary>
        public InboxMessagesDebugSettingsPage()
        {
            InitializeComponent();

            // Every binding in the XAML, including the page's AppearingCommand and the mock-data
            // switch, resolves against this view model, which also receives the page itself.
            BindingContext = new InboxMessagesDebugSettingsViewModel(this);
        }

        #endregion
    }
}
