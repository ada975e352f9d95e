/*
 * Places a logo image inside LogoWrapper so its top sits just below a dumbbell in a background
 * image, and exposes the result as the bindable LogoBounds rectangle. LogoBounds is re-announced
 * after every size allocation and whenever UserSawCommercialSection's IsVisible is about to
 * change.
 */
using System;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
    public partial class BiggestLoserCallToActionView : ContentView
    {
        public BiggestLoserCallToActionView()
        {
            InitializeComponent();
            UserSawCommercialSection.PropertyChanging += UserSawCommercialSection_PropertyChanging;
        }

        ~BiggestLoserCallToActionView(){
            UserSawCommercialSection.PropertyChanging -= UserSawCommercialSection_PropertyChanging;
        }

        void UserSawCommercialSection_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
			if (e.PropertyName.Equals("IsVisible"))
			{
                // PropertyChanging fires before the new value is set, so the notification is
                // queued on the current context instead of being raised inline.
                SynchronizationContext.Current.Post((o) => {
                    OnPropertyChanged("LogoBounds");
                }, null);
			}
		}

		public Rectangle LogoBounds {
            get {
                double imageAspectRatio = 2.5316455696202533;
                double logoWrapperWidth = LogoWrapper.Width;
                double logoImageHeight = logoWrapperWidth / imageAspectRatio;
                double dumbellBottomPercent = CalculateDumbellYPercent();
                // Converts the dumbbell's bottom from a fraction of this view's height into
                // LogoWrapper coordinates, plus a 15-unit gap.
                double dumbellytop = Height * dumbellBottomPercent - LogoWrapper.Y - LogoWrapper.Margin.Top + 15;
                // If the logo would overflow the wrapper, it is centred vertically instead, and
                // Math.Max keeps the top from going negative.
                if(dumbellytop + logoImageHeight > LogoWrapper.Height){
                    dumbellytop = (LogoWrapper.Height - logoImageHeight) / 2.0;
                }
                return new Rectangle(0,Math.Max(0, dumbellytop),logoWrapperWidth,logoImageHeight);
            }
        }

        protected override void OnSizeAllocated(double width, double height){
            base.OnSizeAllocated(width, height);
            OnPropertyChanged("LogoBounds");
        }

        double CalculateDumbellYPercent(){
            double imageWidth = 998;
            double imageHeight = 1040;

            double imageAspectRatio = imageWidth / imageHeight;
            double dumbellBottomPixels = 408;

            double thisAspectRatio = Width / Height;

            // A view wider than the image's ratio (about 0.96) fills the width and crops
            // vertically. For example, at 500x400 the rendered height is about 521 and the offset
            // about 60.5, giving (204.4 - 60.5) / 400 ≈ 0.36. Otherwise the fraction is 408 / 1040
            // ≈ 0.39.
            if(imageAspectRatio < thisAspectRatio){
                double renderedHeight = imageHeight * Width / imageWidth;
                double heightOffset = (renderedHeight - Height) / 2.0;
                return (dumbellBottomPixels * renderedHeight / imageHeight - heightOffset) / Height;
            }
            return dumbellBottomPixels / imageHeight;
        }
    }
}
