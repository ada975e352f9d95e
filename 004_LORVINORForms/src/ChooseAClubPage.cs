namespace LORVINOR.Forms
{
	using Xamarin.Essentials;
	using Xamarin.Forms;
	using LORVINOR.Utilities.Logging;
	using LORVINOR.Core.Interfaces;
	using LORVINOR.Core.ServiceClasses;
	using LORVINOR.DTO;
	using LORVINOR.Utilities.RestApiSDK;

	public partial class ChooseAClubPage : ContentPageBase
	{

		/// <summary>
		/// Selects which of the page's three flows the page runs.
		/// </summary>
		public enum ChooserMode
		{
			JoinFlow = 0,
			MemberViewClubs = 1,
			ClubSupport = 2
		}
	}
}
