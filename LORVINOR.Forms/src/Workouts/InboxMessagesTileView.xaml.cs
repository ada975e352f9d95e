/*
 * Code-behind for a tile view whose XAML is compiled at build time.
 */
using LORVINOR.Forms.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.Workouts
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class InboxMessagesTileView : ExtendedFrame
	{
		public InboxMessagesTileView()
		{
			// Builds the elements declared in the paired XAML.
			InitializeComponent();
		}
	}
}
