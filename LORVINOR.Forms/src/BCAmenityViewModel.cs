/*
 * Keeps an amenity's display name and a checkmark image, routing each assignment through
 * SetProperty so views bound to these properties can observe changes.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class BCAmenityViewModel : ViewModelBase
    {
        public string _displayName;
        /// <summary>
        /// The checkmark image is resolved once for each instance when it is created, and assigning
        /// Check replaces it.
        /// </summary>
        private ImageSource _check = ImageResourceExtension.GetImageNamed("checkmark@3x.png");

        public BCAmenityViewModel(ContentPageBase pageBase) : base(pageBase, null)
        {
        }

        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }

        public ImageSource Check
        {
            get => _check;
            set => SetProperty(ref _check, value);
        }
    }
}
