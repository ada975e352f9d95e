/*
 * A view model that adds nothing to BaseMembershipUpgradeViewModel. Its constructor forwards the
 * page, the IPFX service, the user manager and the membership upgrade handler to the base class,
 * so all of its behavior comes from there. Unlike the subscription view models, it takes no offer.
 */
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.Models.DTO;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using static LORVINOR.Forms.ExtensionMethods.AnalyticsExtensions;
using static LORVINOR.Forms.ExtensionMethods.EnumExtensions;

namespace LORVINOR.Forms.Upgrade
{
    public class TrialToMembershipPlusUpgradeViewModel : BaseMembershipUpgradeViewModel
    {
        public TrialToMembershipPlusUpgradeViewModel(
            ContentPageBase pageBase,
            IPFX galdalin,
            IUserManager userManager,
            IMembershipUpgradeHandler membershipUpgradeHandler) : base(pageBase, galdalin, userManager, membershipUpgradeHandler)
        {
        }
    }
}
