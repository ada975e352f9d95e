/*
 * Routes users into a membership upgrade screen, either from link intents carrying an upgradeType
 * parameter or from feature-availability flags checked in a fixed priority order. Paths that need
 * an IAP offer first ask the user manager whether the user can upgrade. They then fetch the offers
 * named in that answer, check them against the digital experiences required for the active flag,
 * and open the subscription page through a callback. Unknown types and unmatched flags are not
 * thrown: they fail a PFAssert and are tracked in analytics, with no navigation. Failed
 * eligibility or offer checks end in an error popup.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms.Upgrade
{
    public class MembershipUpgradeHandler : IMembershipUpgradeHandler
    {
        private readonly IPFX _galdalin;
        private readonly IFeatureAvailability _featureAvailability;
        private readonly IUserManager _userManager;

        /// <summary>
        /// Key looked up in LinkIntent.Parameters. The constants below are its recognised values,
        /// matched by exact string comparison in the switch statements.
        /// </summary>
        const string UpgradeTypeIntentParameterKey = "upgradeType";
        const string BlackCardToMembershipPlusUpgradeType = "BlackCardToMembershipPlus";
        const string ClassicToMembershipPlusUpgradeType = "ClassicToMembershipPlus";
        const string ClassicPlusToMembershipPlusUpgradeType = "ClassicPlusToMembershipPlus";
        const string NonMemberToTrialUpgradeType = "NonMemberToTrial";
        const string TrialToMembershipPlusUpgradeType = "TrialToMembershipPlus";
        const string BlackCardAndDigitalIAPToMembershipPlusUpgradeType = "BlackCardAndDigitalIAPToMembershipPlus";

        /// <summary>
        /// Digital experiences that a fetched offer list must contain for each upgrade path; extra
        /// offers are allowed. Every array includes IAP, so any list that passes validation holds
        /// at least one IAP offer.
        /// </summary>
        private static readonly DigitalExperience?[] AvailableTrialUpgrades = { DigitalExperience.Identify, DigitalExperience.VA, DigitalExperience.IAP };
        private static readonly DigitalExperience?[] AvailableClassicUpgrades = { DigitalExperience.VA, DigitalExperience.IAP };
        private static readonly DigitalExperience?[] AvailableBlackCardUpgrades = { DigitalExperience.IAP };

        /// <summary>
        /// Any null dependency throws InvalidOperationException here, so the other members use the
        /// fields without null checks.
        /// </summary>
        public MembershipUpgradeHandler(IPFX galdalin, IFeatureAvailability featureAvailability, IUserManager userManager)
        {
            if (galdalin == null || featureAvailability == null || userManager == null)
            {
                throw new InvalidOperationException("All parameters passed into the constructor must not be null");
            }

            _galdalin = galdalin;
            _featureAvailability = featureAvailability;
            _userManager = userManager;
        }

        /// <summary>
        /// Without an upgradeType parameter nothing happens. A listed value pushes its page
        /// modally. Any other value, for example "ClassicPlusToMembershipPlus", which this switch
        /// does not list, is only asserted and tracked.
        /// </summary>
        public async Task HandleDigitalMembershipIntentAsync(INavigation navigation, LinkIntent data)
        {
            if (data.Parameters.TryGetValue(UpgradeTypeIntentParameterKey, out string upgradeType))
            {
                switch (upgradeType)
                {
                    case BlackCardToMembershipPlusUpgradeType:
                        await PushModalAsync(navigation, new BlackCardToMembershipPlusUpgradePage());
                        break;

                    case ClassicToMembershipPlusUpgradeType:
                        await PushModalAsync(navigation, new ClassicToMembershipPlusUpgradePage());
                        break;

                    case NonMemberToTrialUpgradeType:
                        await PushModalAsync(navigation, new NonMemberToTrialUpgradePage());
                        break;
                    default:
                        var exception = new MembershipUpgradeException($"{upgradeType} is not known. Implement navigation flow for the type.");
                        PFAssert.Fail(exception.Message);
                        Analytics.Current.TrackException(exception);
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same pattern for upgrade intents. Both ClassicPlusToMembershipPlus and
        /// BlackCardAndDigitalIAPToMembershipPlus open BlackCardToMembershipPlusUpgradePage
        /// directly, without the eligibility and offer checks.
        /// </summary>
        public async Task HandleUpgradeMembershipIntentAsync(INavigation navigation, LinkIntent data)
        {
            if (data.Parameters.TryGetValue(UpgradeTypeIntentParameterKey, out string upgradeType))
            {
                switch (upgradeType)
                {
                    case ClassicPlusToMembershipPlusUpgradeType:
                        await PushModalAsync(navigation, new BlackCardToMembershipPlusUpgradePage());
                        break;

                    case TrialToMembershipPlusUpgradeType:
                        await PushModalAsync(navigation, new TrialToMembershipPlusUpgradePage());
                        break;

                    case BlackCardAndDigitalIAPToMembershipPlusUpgradeType:
                        await PushModalAsync(navigation, new BlackCardToMembershipPlusUpgradePage());
                        break;
                    default:
                        var exception = new MembershipUpgradeException($"{upgradeType} is not known. Implement navigation flow for the type.");
                        PFAssert.Fail(exception.Message);
                        Analytics.Current.TrackException(exception);
                        break;
                }
            }
        }

        /// <summary>
        /// The first true flag wins. offerId is used only when PfBundleUpgrades is off, which opens
        /// UpgradeMembershipPage with a normal push instead of a modal one. Example: with bundles
        /// on and both ClassicToMembershipPlus and BlackCardToMembershipPlus available, the classic
        /// page opens and the black-card branch is never reached.
        /// </summary>
        public async Task HandleUpgradeAsync(INavigation navigation, string offerId)
        {
            if (_featureAvailability.PfBundleUpgrades.IsAvailable == false)
            {
                await navigation.PushAsync(new UpgradeMembershipPage(offerId));
            }
            else if (_featureAvailability.ClassicToMembershipPlusUpgrade.IsAvailable)
            {
                await PushModalAsync(navigation, new ClassicToMembershipPlusUpgradePage());
            }
            else if (_featureAvailability.ClassicPlusToMembershipPlusUpgrade.IsAvailable)
            {
                await ShowBlackCardPlusSubscriptionPage(navigation);
            }
            else if (_featureAvailability.TrialToMembershipPlusUpgrade.IsAvailable)
            {
                await PushModalAsync(navigation, new TrialToMembershipPlusUpgradePage());
            }
            else if (_featureAvailability.BlackCardToMembershipPlusUpgrade.IsAvailable)
            {
                await ShowBlackCardPlusSubscriptionPage(navigation);
            }
            else
            {
                var exception = new MembershipUpgradeException("HandleUpgradeAsync: No any of the rules is true for current user. Verify feature availability values.");
                PFAssert.Fail(exception.Message);
                Analytics.Current.TrackException(exception);
            }
        }

        /// <summary>
        /// Uses the same first-true-wins selection, but checks BlackCard before Classic and opens
        /// the pages directly, with no eligibility check and no offer fetch.
        /// </summary>
        public async Task HandleDigitalUpgradeAsync(INavigation navigation)
        {
            if (_featureAvailability.BlackCardToMembershipPlusUpgrade.IsAvailable)
            {
                await PushModalAsync(navigation, new BlackCardToMembershipPlusUpgradePage());
            }
            else if (_featureAvailability.ClassicToMembershipPlusUpgrade.IsAvailable)
            {
                await PushModalAsync(navigation, new ClassicToMembershipPlusUpgradePage());
            }
            else if (_featureAvailability.NonMemberToTrialUpgrade.IsAvailable)
            {
                await PushModalAsync(navigation, new NonMemberToTrialUpgradePage());
            }
            else
            {
                var exception = new MembershipUpgradeException("HandleDigitalUpgradeAsync: No any of the rules is true for current user. Verify feature availability values.");
                PFAssert.Fail(exception.Message);
                Analytics.Current.TrackException(exception);
            }
        }

        /// <summary>
        /// Runs the whole check on the main thread, where the page pushes and popups below happen.
        /// A null eligibility shows the error popup, and CanUpgrade false pushes
        /// MembershipNotEligibleUpgradePage. CanUpgrade true passes the offers to the callback only
        /// if the fetch has no error and ValidateOffers succeeds; otherwise it falls through to the
        /// error popup.
        /// </summary>
        public async Task HandleUpgradeEligibilityAsync(INavigation navigation, LORVINOR.Models.UpgradeEligibilityResponse upgradeEligibility, Func<ObservableCollection<BffSingleOffer>, Task> userCanUpgradeCallback)
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                if (upgradeEligibility != null)
                {
                    if (upgradeEligibility.CanUpgrade)
                    {
                        var offers = await _galdalin.GetListOfUpgradableOffersAsync(upgradeEligibility.GaldalinOfferIds);

                        if (offers.Error == null && ValidateOffers(offers.Result))
                        {
                            await userCanUpgradeCallback(offers.Result);
                            // Returning here skips the error popup; every path that does not
                            // return reaches it.
                            return;
                        }
                    }
                    else
                    {
                        await navigation.PushAsync(new MembershipNotEligibleUpgradePage());
                        return;
                    }
                }

                ShowErrorPopup();
            });
        }

        /// <summary>
        /// Tests the flags in the order Trial, Classic, then BlackCard or ClassicPlus, and the
        /// first available one picks the required array. Example: with Classic available and offers
        /// of IAP and VA, it returns true; with only IAP, VA is missing and it returns false right
        /// away. Only a null list or no available flag reaches the assert, the tracking and the
        /// cache clearing below.
        /// </summary>
        private bool ValidateOffers(ObservableCollection<BffSingleOffer> offers)
        {
            if (offers != null)
            {
                // Offers without Details add null, which matches no required value.
                var fetchedAvailableUpgrades = offers.Select(offer => offer.Details?.DigitalExperience).ToList();

                if (_featureAvailability.TrialToMembershipPlusUpgrade.IsAvailable)
                {
                    return AvailableTrialUpgrades.All((experience) => fetchedAvailableUpgrades.Contains(experience));
                }

                if (_featureAvailability.ClassicToMembershipPlusUpgrade.IsAvailable)
                {
                    return AvailableClassicUpgrades.All((experience) => fetchedAvailableUpgrades.Contains(experience));
                }

                if (_featureAvailability.BlackCardToMembershipPlusUpgrade.IsAvailable || _featureAvailability.ClassicPlusToMembershipPlusUpgrade.IsAvailable)
                {
                    return AvailableBlackCardUpgrades.All((experience) => fetchedAvailableUpgrades.Contains(experience));
                }
            }

            var exception = new MembershipUpgradeException("Fetched offers is out of sync with the locally cached data.");
            PFAssert.Fail(exception.Message);
            Analytics.Current.TrackException(exception);

            _galdalin.ClearCachedVerifyUpgradeEligibility();
            return false;
        }

        /// <summary>
        /// Passes null to CanUserUpgrade and hands the result to HandleUpgradeEligibilityAsync. The
        /// callback takes the first IAP offer, which a passed validation guarantees exists, and
        /// opens BlackCardPlusSubscriptionPage modally with it.
        /// </summary>
        private async Task ShowBlackCardPlusSubscriptionPage(INavigation navigation)
        {
            var verify = await _userManager.CanUserUpgrade(null);

            await HandleUpgradeEligibilityAsync(navigation, verify.Result, async (offers) =>
            {
                var blackCardPlusMemberShipOffer = offers.FirstOrDefault((offer) => offer.Details?.DigitalExperience == DigitalExperience.IAP);
                await PushModalAsync(navigation, new BlackCardPlusSubscriptionPage(blackCardPlusMemberShipOffer));
            });
        }

        /// <summary>
        /// Ignores taps outside the popup and shows it without awaiting, so callers continue at
        /// once. The body is two general error strings joined by a newline.
        /// </summary>
        private void ShowErrorPopup()
        {
            var popupOptionModel = new PopupOptionModel()
            {
                Title = Strings.General_ErrorOccurredTitle,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.General_OkText,
                IgnoreClickOutside = true
            };

            var errorPopup = new ExtendedConfirmationPopup(Strings.General_SomethingWentWrong + System.Environment.NewLine + Strings.General_GiveAnotherTryError, popupOptionModel);
            errorPopup.ShowAsync().DoNotAwait();
        }

        /// <summary>
        /// Every modal upgrade page in this class is pushed through here, wrapped in a
        /// TransparentNavigationPage.
        /// </summary>
        private async Task PushModalAsync(INavigation navigation, ContentPageBase contentPageBase)
        {
            await navigation.PushModalAsync(new TransparentNavigationPage(contentPageBase));
        }
    }
}
