/*
 * Label control that shows the guest name given to its constructor in its inner XAML label.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckInGuestPopupLabel : ExtendedLabel
    {
        public CheckInGuestPopupLabel(string guestName)
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates GuestNameLabel; a null name shows as
            // empty text.
            GuestNameLabel.Text = guestName ?? "";
        }
    }
}
