/*
 * Drives the non-member trial upgrade page, adding to the base view model one command that starts
 * the club-joining flow.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms.Upgrade
{
    public class NonMemberToTrialUpgradeViewModel : BaseMembershipUpgradeViewModel
    {
        public NonMemberToTrialUpgradeViewModel(ContentPageBase pageBase, IPFX galdalin, IUserManager userManager, IMembershipUpgradeHandler membershipUpgradeHandler)
        : base(pageBase, galdalin, userManager, membershipUpgradeHandler)
        {
        }

        /// <summary>
        /// Built through LazyCommandInitializer, keyed by the command's name. Running it awaits
        /// GetPfPlusHandler, which pushes ChooseAClubPage in JoinFlow mode.
        /// </summary>
        public ICommand GetPfPlusCommand => LazyCommandInitializer(() => new ExtendedCommand(GetPfPlusHandler, this, true, true, true, null, nameof(GetPfPlusCommand)), nameof(GetPfPlusCommand));

        private async Task GetPfPlusHandler()
        {
            await PushPageAsync(new ChooseAClubPage(ChooseAClubPage.ChooserMode.JoinFlow, false), true);
        }
    }
}
