using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// One benefit line of the digital membership page: a check mark and its text.
    /// </summary>
    public class BenefitViewModel : ViewModelBase
    {
        string _displayName;

        public BenefitViewModel(ContentPageBase page) : base(page)
        {
        }

        public string DisplayName
        {
            get => _displayName;
            set => SetProperty(ref _displayName, value);
        }

        public ImageSource Check => ImageResourceExtension.GetImageNamed("check-purple.png");
    }
}
