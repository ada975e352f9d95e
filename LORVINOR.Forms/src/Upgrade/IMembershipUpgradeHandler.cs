/*
 * Declares the calls that pages make to start a membership upgrade, each given the INavigation to
 * navigate with. Two take a LinkIntent from an incoming link, two take a direct request (one
 * naming an offer id), and one takes an eligibility answer with a callback over a collection of
 * offers.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Xamarin.Forms;

namespace LORVINOR.Forms.Upgrade
{
    /// <summary>
    /// Routes upgrade requests and upgrade links to the right upgrade page.
    /// </summary>
    public interface IMembershipUpgradeHandler
    {
        Task HandleDigitalMembershipIntentAsync(INavigation navigation, LinkIntent data);

        Task HandleUpgradeMembershipIntentAsync(INavigation navigation, LinkIntent data);

        Task HandleUpgradeAsync(INavigation navigation, string offerId);

        Task HandleDigitalUpgradeAsync(INavigation navigation);

        Task HandleUpgradeEligibilityAsync(INavigation navigation, LORVINOR.Models.UpgradeEligibilityResponse upgradeEligibility, Func<ObservableCollection<BffSingleOffer>, Task> userCanUpgradeCallback);
    }
}
