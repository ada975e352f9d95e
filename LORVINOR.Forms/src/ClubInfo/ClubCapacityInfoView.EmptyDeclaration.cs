using Xamarin.Forms;

namespace LORVINOR.Forms.ClubInfo
{
	public partial class ClubCapacityInfoView : StackLayout
    {
    }
}
