/*
 * Content view that binds its XAML layout to the club info view model it is given.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class ClubHoursView : ContentView
    {
        public ClubHoursView(ClubInfoViewModel clubInfoViewModel)
        {
            BindingContext = clubInfoViewModel;
            InitializeComponent();
        }

    }
}
