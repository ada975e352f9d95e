/*
 * Code-behind for a XAML page, marked as requiring the ShowDebugPage feature.
 */
using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[RequiredFeatures("ShowDebugPage")]
	public partial class CommonStylingPage : ContentPageBase
	{
		public CommonStylingPage()
		{
			// Builds the page's controls from its companion XAML markup.
			InitializeComponent();
		}
	}
}
