/*
 * View model for a referral screen. Before the page appears, BeforeAppearingCommand runs
 * GetReferralStatus. For members, that method loads referral data through the galdalin service and
 * picks a ContentViewState from feature availability; non-members get AlternateA.
 * UpdateReferralPage turns a referral response into the bound counts, texts, price parts and
 * share/request flags. ShareCodeHandler builds a link from the stored UserReferral and opens the
 * platform share sheet, so it relies on an earlier load having set that property.
 * RequestCodeHandler asks for more codes and then reloads the status.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Forms.Resources;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using LORVINOR.Core.Purchase;

namespace LORVINOR.Forms
{
    public class ReferAFriendViewModel : ViewModelBase
    {
        private string referFriendTitle = Strings.ReferAFriend_Title;
        private bool canShareCode = true;
        private string offerText = Strings.ReferAFriend_OffersText;
        private string paragraphText = Strings.ReferAFriend_ParagraphText;
        /// <summary>
        /// Starts as Loading and stays there until GetReferralStatus assigns a final state.
        /// </summary>
        private ContentViewState viewState = ContentViewState.Loading;

        /// <summary>
        /// Starts at 0. LoadReferralsAndUpdateLayout compares incoming UsagesRemaining against this
        /// value to decide whether its callback should re-apply the data.
        /// </summary>
        private int referralsRemaining = default;
        private bool showRequestLink = default;
        private int totalReferrals = default;
        /// <summary>
        /// These two defaults are replaced by UpdateReferralPage, which splits the configured price
        /// text between them.
        /// </summary>
        private string superscriptPriceText = Strings.ReferAFriend_SuperscriptPriceText;
        private string priceText = Strings.ReferAFriend_PriceText;

        readonly IInAppPurchaseService _inAppPurchaseService;
        private readonly IPFX _galdalinService;
        private readonly IUserManager _userManager;
        private readonly IFeatureAvailability _featureAvailability;

        public ReferAFriendViewModel(ContentPageBase page, IInAppPurchaseService inAppPurchaseService, IPFX galdalinService, IUserManager userManager, IFeatureAvailability featureAvailability) : base(page)
        {
            _inAppPurchaseService = inAppPurchaseService;
            _galdalinService = galdalinService;
            _userManager = userManager;
            _featureAvailability = featureAvailability;
        }

        /// <summary>
        /// The last response applied by UpdateReferralPage. ShareCodeHandler reads its
        /// ReferralCode; while it is null, formatting the link throws and the catch shows the
        /// generic error.
        /// </summary>
        private Models.ReferralResponse UserReferral { get; set; }

        /// <summary>
        /// Filled in by ShareCodeHandler just before the share text is built.
        /// </summary>
        private string ReferralUri { get; set; }

        public string ReferFriendTitle
        {
            get
            {
                return referFriendTitle;
            }

            set
            {
                SetProperty(ref referFriendTitle, value);
            }
        }

        public int ReferralsRemaining
        {
            get
            {
                return referralsRemaining;
            }

            set
            {
                SetProperty(ref referralsRemaining, value);
            }
        }

        public bool CanShareCode
        {
            get
            {
                return canShareCode;
            }

            set
            {
                SetProperty(ref canShareCode, value);
            }
        }

        /// <summary>
        /// Text of the button that shares the member's code.
        /// </summary>
        public string ButtonText => Strings.ShareMyCodeText;

        public string OfferText
        {
            get
            {
                return offerText;
            }

            set
            {
                SetProperty(ref offerText, value);
            }
        }

        public ContentViewState ViewState
        {
            get
            {
                return viewState;
            }
            set
            {
                SetProperty(ref viewState, value);
            }
        }

        public string ParagraphText
        {
            get
            {
                return paragraphText;
            }

            set
            {
                SetProperty(ref paragraphText, value);
            }
        }

        public bool ShowRequestLink
        {
            get
            {
                return showRequestLink;
            }

            set
            {
                SetProperty(ref showRequestLink, value);
            }
        }

        public int TotalReferrals
        {
            get
            {
                return totalReferrals;
            }

            set
            {
                SetProperty(ref totalReferrals, value);
            }
        }

        public string SuperscriptPriceText
        {
            get
            {
                return superscriptPriceText;
            }

            set
            {
                SetProperty(ref superscriptPriceText, value);
            }
        }

        public string PriceText
        {
            get
            {
                return priceText;
            }

            set
            {
                SetProperty(ref priceText, value);
            }
        }

        private bool _showCheckMyReferralsButton;
        public bool ShowCheckMyReferralsButton
        {
            get { return _showCheckMyReferralsButton; }
            set { SetProperty(ref _showCheckMyReferralsButton, value); }
        }

        /// <summary>
        /// Share this Launcher Code
        /// </summary>
        public ICommand ShareCodeCommand =>
            LazyCommandInitializer(() => new ExtendedCommand(async () => await ShareCodeHandler(), this, "ReferAFriendViewModel.ShareCode"));

        /// <summary>
        /// Request a new Launcher Code
        /// </summary>
        public ICommand RequestCodeCommand =>
            LazyCommandInitializer(() => new ExtendedCommand(async () => await RequestCodeHandler(), this, "ReferAFriendViewModel.RequestCode"));

        /// <summary>
        /// Unlike the other commands, this one is not built through LazyCommandInitializer, so a
        /// new Command is returned on every read.
        /// </summary>
        public ICommand BeforeAppearingCommand => new Command(BeforeAppearingCommandHandler);

        public ICommand BecomeAMemberCommand => LazyCommandInitializer(() => new ExtendedCommand(async ()
            => await BecomeAMemberCommandHandler(), this));

        public ICommand CheckMyReferralsCommand => LazyCommandInitializer(() => new ExtendedCommand(async ()
           => await CheckMyReferralsHandler(), this));

        private async Task BecomeAMemberCommandHandler()
        {
            await PushPageAsync(new ChooseAClubPage(ChooseAClubPage.ChooserMode.JoinFlow, false), true);
        }

        /// <summary>
        /// Command takes a plain action, so this handler is async void and no caller awaits the
        /// status load.
        /// </summary>
        private async void BeforeAppearingCommandHandler()
        {
            await GetReferralStatus();
        }

        private async Task ShareCodeHandler()
        {
            // Without internet access the handler only shows the alert and returns, so no service
            // call is made.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await UserDialogs.Instance.AlertAsync(Strings.General_Error_NoInternet, Strings.General_ErrorOccurredTitle);
                return;
            }

            try
            {
                var countryCode = _inAppPurchaseService.GetUserCountryCode();
                var response = await _galdalinService.GetUserDetails(countryCode, _userManager.GaldalinUserId, new List<Models.DTO.GALDALIN.MobileService.MarketingProgramType> { Models.DTO.GALDALIN.MobileService.MarketingProgramType.Exercise });

                // Inserts the stored referral code into the configured ReferralURL format string.
                ReferralUri = string.Format(LORVINOR.Core.Environment.ReferralURL, UserReferral.ReferralCode);

                // Refresh Referrals
                await _galdalinService.GetReferralsForUser(async obj =>
                {
                    // On an error or missing data, the serialized error object is shown as the
                    // alert text and the share sheet is never opened.
                    if (obj.Error != null || obj.Data == null)
                    {
                        await UserDialogs.Instance.AlertAsync(Newtonsoft.Json.JsonConvert.SerializeObject(obj.Error), @"Service Error");
                        return;
                    }

                    // Share.RequestAsync presents UI, so it is dispatched to the main thread from
                    // inside the service callback.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Share.RequestAsync(new ShareTextRequest
                        {
                            Title = Strings.ReferAFriend_ShareCode_Title,
                            Text = AppConfiguration.Current.Get(x => x.Settings.ReferralText) + System.Environment.NewLine + ReferralUri
                        });
                    });
                }, true);
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is logged and reported with the generic error
                // alert, including one from formatting the link.
                Logger.Current.Error(ex);
                await UserDialogs.Instance.AlertAsync(Strings.General_ErrorOccurredDescription, Strings.General_ErrorOccurredTitle);
            }
        }

        private async Task RequestCodeHandler()
        {
            try
            {
                // Request New Launcher Codes
                await _galdalinService.CreateReferralsResponse();

                // Check Referral Status
                await GetReferralStatus();
            }
            catch
            {
                // Failures in either creating codes or reloading status end here with a fixed
                // message. The exception is not logged.
                await UserDialogs.Instance.AlertAsync("There was an issue requesting more referral codes. Please try again later.");
            }
        }

        private async Task CheckMyReferralsHandler()
        {            
            // Pushes straight onto the page's Navigation, whereas BecomeAMemberCommandHandler goes
            // through PushPageAsync.
            var myRefPage = new MyReferralsPage();
            await Page.Navigation.PushAsync(myRefPage);
        }

        public async Task GetReferralStatus()
        {
            if (_userManager.IsMember)
            {                
                // Waits for the load before the ViewState is set, so the page leaves Loading only
                // after referral data or an error alert has been handled.
                await LoadReferralsAndUpdateLayout();

                // Promotions off gives Default. Promotions on with an active promotion gives Full.
                // Promotions on without one gives AlternateA.
                ViewState = _featureAvailability.ShowPromotions.IsAvailable ? _featureAvailability.HasActivePromotion.IsAvailable ? ContentViewState.Full : ContentViewState.AlternateA : ContentViewState.Default;
            }
            else
            {
                ViewState = ContentViewState.AlternateA;
            }
        }

        private async Task LoadReferralsAndUpdateLayout()
        {
            // The service both invokes this callback and returns a result, and each path can call
            // UpdateReferralPage. The callback re-applies data only when its UsagesRemaining
            // differs from the shown ReferralsRemaining, so two reports of 3 and 3 do not redo the
            // update.
            var referralResponse = await _galdalinService.GetReferralsForUser(async referralResponse =>
            {
                if (referralResponse.Error != null || referralResponse.Data == null)
                {
                    // The alert is marshalled to the main thread. The return only ends this inner
                    // lambda, not the method.
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        await UserDialogs.Instance.AlertAsync(Strings.ReferAFriend_ErrorText, Strings.General_OopsElipsisText);
                        return;
                    });
                }
                else if (referralResponse.Data.UsagesRemaining != ReferralsRemaining)
                {
                    UpdateReferralPage(referralResponse.Data);
                }
            }, true);

            // The returned value is checked on Result, while the callback checks Data.
            if (referralResponse.Error != null || referralResponse.Result == null)
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await UserDialogs.Instance.AlertAsync(Strings.ReferAFriend_ErrorText, Strings.General_OopsElipsisText);
                    return;
                });
            }
            else
            {
                UpdateReferralPage(referralResponse.Result);
            }
        }

        private void UpdateReferralPage(Models.ReferralResponse referral)
        {
            // The check-my-referrals button follows the same ShowPromotions flag that
            // GetReferralStatus uses.
            ShowCheckMyReferralsButton = _featureAvailability.ShowPromotions.IsAvailable;

            UserReferral = referral;

            ReferralsRemaining = UserReferral.UsagesRemaining;
            // Total is redeemed plus remaining. For example, 2 redemptions and 3 remaining give 5.
            TotalReferrals = UserReferral.Redemptions + ReferralsRemaining;
            // The configured body text carries literal backslash-n sequences, and these are turned
            // into real line breaks.
            ParagraphText = AppConfiguration.Current.Get(x => x.Settings.ReferralBodyText).Replace("\\n", "\n");

            var price = AppConfiguration.Current.Get(x => x.Settings.ReferralPriceText);
            // The first character goes to the superscript and the rest to the main price, so "$5"
            // becomes "$" and "5". A null price leaves both properties null.
            SuperscriptPriceText = price?.Substring(0, 1);
            PriceText = price?.Substring(1);

            // Update as per remaining referral available
            if (ReferralsRemaining >= 1)
            {
                // With at least one code left, sharing is enabled, the configured title is used
                // and the request link is hidden.
                CanShareCode = true;

                ReferFriendTitle = AppConfiguration.Current.Get(x => x.Settings.ReferralTitleText);

                ShowRequestLink = false;

                // Exactly one remaining code uses the singular offer text; two or more use the
                // plural.
                if (ReferralsRemaining == 1)
                {
                    OfferText = Strings.ReferAFriend_OfferText;
                }
                else
                {
                    OfferText = Strings.ReferAFriend_OffersText;
                }
            }
            else if (ReferralsRemaining < 1)
            {
                // Zero or fewer remaining overwrites the configured paragraph set above with the
                // zero-offer text, disables sharing and shows the link for requesting more codes.
                ReferFriendTitle = Strings.ReferAFriend_ZeroOffersTitle;
                ParagraphText = Strings.ReferAFriend_ZeroOffersParagraphText;
                CanShareCode = false;
                ShowRequestLink = true;

                OfferText = Strings.ReferAFriend_OffersText;
            }
        }
    }
}
