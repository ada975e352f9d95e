/*
 * View model for a button with an optional subtitle and image; each setter passes its backing
 * field by reference to SetProperty from ViewModelBase.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class BigButtonViewModel : ViewModelBase
    {
        string? subtitle;

        ImageSource? image;

        public BigButtonViewModel() : base(null, null)
        {
        }

        public string? Subtitle
        {
            get => this.subtitle;
            set => SetProperty(ref this.subtitle, value);
        }

        public ImageSource? Image
        {
            get => this.image;
            set => SetProperty(ref this.image, value);
        }
    }
}
