/*
 * Defines the club chooser page's modes: three distinct values, with the others as aliases of
 * them.
 */
namespace LORVINOR.Forms
{
	using Xamarin.Essentials;
	using Xamarin.Forms;
	using LORVINOR.Core.Interfaces;
	using LORVINOR.DTO;

	public partial class ChooseAClubPage : ContentPageBase
	{

		public enum ChooserMode
		{
			JoinFlow = 0,
			MemberViewClubs = 1,
			ClubSupport = 2,
			/// <summary>
			/// Aliases compare equal to their target, so a switch cannot tell them apart.
			/// </summary>
			ClubChosen = JoinFlow,
			NoHomeClub = JoinFlow,
			UpdateHomeClub = MemberViewClubs,
			FindAClubToVisitOnClubJoin = MemberViewClubs,
			FindAClubToVisitWithoutMembershipOnClubJoin = JoinFlow
		}
	}
}
