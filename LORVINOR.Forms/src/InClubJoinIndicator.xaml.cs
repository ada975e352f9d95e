/*
 * Page that builds its compiled XAML, then binds a view model given itself and
 * Dependencies.InClubJoin.
 */
using LORVINOR.Core;
using LORVINOR.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORVINOR.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class InClubJoinIndicator : ContentPageBase
	{
		public InClubJoinIndicator()
		{
			InitializeComponent();
			BindingContext = new InClubJoinIndicatorViewModel(this, Dependencies.InClubJoin);
		}
	}
}
