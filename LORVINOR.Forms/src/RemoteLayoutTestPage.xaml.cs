/*
 * Test page that builds its XAML, then binds a TestPageViewModel constructed with itself.
 */
using LORVINOR.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	public partial class RemoteLayoutTestPage : ContentPageBase
	{
		public RemoteLayoutTestPage()
		{
			InitializeComponent();
			BindingContext = new TestPageViewModel(this);
		}
	}
}
