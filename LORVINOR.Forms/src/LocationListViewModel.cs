/*
 * Bindable view model holding a single address string, set in the constructor and raising change
 * notification through SetProperty.
 */
using LORVINOR.Models;

namespace LORVINOR.Forms
{
    public class LocationListViewModel : ViewModelBase
    {
        string address = string.Empty;

        public LocationListViewModel(ContentPageBase page, string address) : base(page)
        {
            Address = address;
        }

        public string Address
        {
            get => address;
            set => SetProperty(ref address, value);
        }
    }
}
