/*
 * Code-behind for an absolute layout view whose content is defined entirely in its compiled XAML
 * markup.
 */
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityBarGraphView : AbsoluteLayout
    {
        public ActivityBarGraphView()
        {
            // Builds the children declared in the paired XAML; without this call the layout stays
            // empty.
            InitializeComponent();
        }
    }
}
