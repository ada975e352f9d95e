using LORVINOR.OSDepend.Salesforce;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Messages
{
    /// <Summary>
    /// A class used to display the content of an inbox message in a web page
    /// </Summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InboxMessageWebPage : ContentPageBase
    {

        /// <summary>
        /// Initialises a new instance of the <see cref="InboxMessageWebPage" /> class.
        /// </summary>
        public InboxMessageWebPage(InboxMessage message)
        {
            InitializeComponent();

            // The XAML bindings for loading state, page address, title and navigation events all
            // resolve against this view model, which also receives the page.
            BindingContext = new InboxMessageWebPageViewModel(this, message);
            NavigationBarBGColor = Color.Transparent;
         
        }
    }
}
