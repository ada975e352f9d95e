/*
 * XAML-compiled label derived from ExtendedLabel; its constructor loads the paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms.CustomControls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ClubIsNotAvailableLabel : ExtendedLabel
	{
		public ClubIsNotAvailableLabel()
		{
			InitializeComponent();
		}
	}
}
