/*
 * Code-behind for a list cell whose layout comes from XAML compiled at build time.
 */
using LORVINOR.Forms.Messages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InboxMessageCell : ExtendedViewCell
    {
        public InboxMessageCell()
        {
            // Builds the cell's views from that markup; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
