/*
 * Xamarin.Forms content view whose layout is built from XAML compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ReferAFriendView : ContentView
	{
		public ReferAFriendView()
		{
			InitializeComponent();
		}
	}
}
