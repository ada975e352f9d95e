/*
 * Builds a compiled-XAML label whose inner label shows a guest's name on a new line, followed by a
 * question mark.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeleteGuestPopupLabel : ExtendedLabel
    {
        public DeleteGuestPopupLabel(string guestName)
        {
            // This must run first, because it creates GuestNameLabel from the XAML.
            InitializeComponent();

            // For example, "Ann" gives a line break and then "Ann?"; a null name gives just "?".
            GuestNameLabel.Text = Environment.NewLine + guestName + "?";
        }
    }
}
