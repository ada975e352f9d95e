/*
 * Grid subclass whose contents come entirely from its paired XAML markup.
 */
using FFImageLoading.Svg.Forms;
using LORVINOR.Forms.CustomControls;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public partial class LeftSideMenuItemMini : Grid
	{
		public LeftSideMenuItemMini()
		{
			// Builds the child views declared in the XAML before the Grid is used.
			InitializeComponent();
		}
	}
}
