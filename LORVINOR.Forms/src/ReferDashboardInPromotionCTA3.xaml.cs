using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	/// <summary>
	/// The third Refer Dashboard In Promotion CTA
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReferDashboardInPromotionCTA3: ContentView
	{
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="T:LORVINOR.Forms.ReferDashboardInPromotionCTA3"/> class.
        /// </summary>
		public ReferDashboardInPromotionCTA3()
		{
			// Builds the card from XAML; its StaticResource fonts and colors must already exist in
			// app resources.
			InitializeComponent();
		}
	}
}
