namespace LORVINOR.Forms
{
	using System.Web;
	using LORVINOR.OSDepend;
	using Xamarin.Essentials;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	using ZXing.Net.Mobile.Forms;
	public partial class ClubInfoPage : ContentPageBase
	{
	}
}
