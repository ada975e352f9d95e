using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LORVINOR.Utilities;

namespace LORVINOR.Forms {

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HomeWorkinsCallToActionView : ContentView, IViewAppearanceDelegate {
		public HomeWorkinsCallToActionView() {
			InitializeComponent();
		}

		protected override void OnSizeAllocated(double width, double height) {
			// Height has just changed, so the binding re-reads IconScalingFactor.
			base.OnSizeAllocated(width, height);
			//Base calculation off view HEIGHT - otherwise everything looks off
			//The height of the image is always the deciding factor between multiple devices
			OnPropertyChanged(nameof(this.IconScalingFactor));
		}

		public void OnAppearing()
		{
			// Does nothing when the context is not a CallToActionViewModel.
			this.BindingContextTyped<CallToActionViewModel>()?.HomeWorkInsViewModel?.ForceRefresh();
		}

		/// <summary>
		/// Rough calculation to scale the Image Icon properly - EMPIRICAL data is the winner here
		/// </summary>
		public double IconScalingFactor {
			get {
				try {
					// Height is not positive until layout, so use full scale until then.
					if (this.Height > 0) {
						//Calculate based upon the height - since that's what matters
						var offset = 500;
						// A height of 300 gives 0.6; 200 gives 0.4, raised to 0.5.
						return (this.Height / offset).Clamp(0.5, 1);
					}
					return 1;
				} catch (Exception e) {
					Logger.Current.Error(e, null);
					PFAssert.Fail("Error calculating IconScalingFactor"); //Non-fatal error
					return 1;
				}
			}
		}

		public double ViewScalingFactor {
			get {
				try {
					//Calculate based upon the display width 
					var offset = 400;
					// Pixel width over density gives device-independent units, e.g. 720 / 2 = 360,
					// and 360 / 400 = 0.9.
					return (DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density / offset).Clamp(0.5, 1);
				} catch (Exception e) {
					Logger.Current.Error(e, null);
					PFAssert.Fail("Error calculating ViewScalingFactor");//Non-fatal error
					return 1;
				}
			}
		}
	}
}
