/*
 * Code-behind for an empty view whose only step loads its XAML layout.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
	public partial class BlankView : ContentView
	{
		public BlankView()
		{
			InitializeComponent();
		}
	}
}
