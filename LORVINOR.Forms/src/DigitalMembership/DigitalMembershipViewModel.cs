/*
 * Drives a subscription offer screen. On appearing, it loads the first subscription configuration
 * from the remote service, picks the store product id for the current platform, and asks the
 * in-app purchase store for its price to fill the purchase text, description and benefit list.
 * Purchase and Restore pass that product id to the purchase service with HandlePaymentResponse as
 * the callback. Store successes are synced back to the remote service, the user details are
 * refreshed, and the page then navigates on or back. IsLoading keeps ButtonsEnabled as its
 * inverse, so the buttons are unusable while work runs.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using AppResources = LORVINOR.Forms.Resources.Strings;
using LORVINOR.Core.Purchase;

namespace LORVINOR.Forms.DigitalMembership
{
    public class DigitalMembershipViewModel : ViewModelBase
    {
        private readonly IPFX _galdalinService;
        private readonly IDeviceService _deviceService;
        private readonly IUserManager _userManager;
        /// <summary>
        /// Platform-specific store product id, set in OnAppear. It stays null until a configuration
        /// with product info loads, and Purchase and Restore pass it on unchanged.
        /// </summary>
        private string _productId;
        private string _purchaseText;
        private string _descriptionText;
        private SmartObservableCollection<BenefitViewModel> _benefitsSource;
        private bool _isLoading;
        /// <summary>
        /// Kept as the inverse of _isLoading by the IsLoading setter, and also forced false by
        /// OnBeforeDisappearingCommand.
        /// </summary>
        private bool _buttonsEnabled;

        public DigitalMembershipViewModel(ContentPageBase pageBase, IPFX galdalinService, IDeviceService deviceService, IUserManager userManager) : base(pageBase)
        {
            _galdalinService = galdalinService;
            _deviceService = deviceService;
            _userManager = userManager;

            BenefitsSource = new SmartObservableCollection<BenefitViewModel>();
            PurchaseText = AppResources.PurchaseText;
            Title = AppResources.SubscriptionText;
            // _isLoading starts false, so only a full loading cycle enables the buttons. OnAppear
            // sets IsLoading true, which makes ButtonsEnabled false, and then sets it false, which
            // makes ButtonsEnabled true.
            ButtonsEnabled = false;
        }

        public bool ButtonsEnabled
        {
            get
            {
                return _buttonsEnabled;
            }

            set
            {
                if (_buttonsEnabled == value)
                    return;

                SetProperty(ref _buttonsEnabled, value);
            }
        }

        public string SkipText => AppResources.SkipForNow;

        public string TermsText => AppResources.TermsOfServiceText;

        public string PrivacyText => AppResources.PrivacyPolicyText;

        public string AndText => AppResources.AndText;

        public string PurchaseText
        {
            get
            {
                return _purchaseText;
            }

            set
            {
                if (string.Equals(_purchaseText, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _purchaseText, value);
            }
        }

        public string DescriptionText
        {
            get
            {
                return _descriptionText;
            }

            set
            {
                if (string.Equals(_descriptionText, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _descriptionText, value);
            }
        }

        public SmartObservableCollection<BenefitViewModel> BenefitsSource
        {
            get
            {
                return _benefitsSource;
            }

            set
            {
                if (Equals(_benefitsSource, value))
                    return;

                SetProperty(ref _benefitsSource, value);
            }
        }

        /// <summary>
        /// Skip leaves the page without any purchase or store call.
        /// </summary>
        public ICommand SkipCommand => LazyCommandInitializer(() => new ExtendedCommand(async () => await PopPageAsync(), this), nameof(SkipCommand));

        /// <summary>
        /// Terms and privacy links come from app configuration and open outside the app in the
        /// default browser.
        /// </summary>
        public ICommand TermsCommand => LazyCommandInitializer(() => new ExtendedCommand(() => _deviceService.OpenWithDefaultBrowser(AppConfiguration.Current.Get(x => x.Settings.TermsOfUseUrlSubsDigitalMember)), this), nameof(TermsCommand));

        public ICommand PrivacyCommand => LazyCommandInitializer(() => new ExtendedCommand(() => _deviceService.OpenWithDefaultBrowser(AppConfiguration.Current.Get(x => x.Settings.PrivacyUrlSubsDigitalMember)), this), nameof(PrivacyCommand));

        public ICommand PurchaseCommand => LazyCommandInitializer(() => new ExtendedCommand(Purchase, this), nameof(PurchaseCommand));

        public ICommand RestoreCommand => LazyCommandInitializer(() => new ExtendedCommand(Restore, this), nameof(RestoreCommand));

        /// <summary>
        /// Unlike the lazily initialized commands above, these two build a new Command on every
        /// get.
        /// </summary>
        public ICommand AppearingCommand => new Command(async () => await OnAppear());

        public ICommand BeforeDisappearingCommand => new Command(OnBeforeDisappearingCommand);

        /// <summary>
        /// Loads the offer. A missing connection, an empty configuration list or a failed product
        /// check shows the connection error popup. Missing product info shows the store error
        /// popup, which navigates back when closed.
        /// </summary>
        private async Task OnAppear()
        {
            IsLoading = true;

            if (CheckConnection)
            {
                var dscResult = await _galdalinService.GetSubscriptionConfigurationsAsync();

                if (dscResult.Result != null && dscResult.Result.Any())
                {
                    // Only the first configuration is used, even when the service returns several.
                    SubscriptionConfiguration dsc = dscResult.Result.FirstOrDefault();
                    // iOS uses the Apple id, and every other platform uses the Google id.
                    _productId = DeviceInfo.Platform == DevicePlatform.iOS ? dsc.AppleSubscriptionId : dsc.GoogleSubscriptionId;
                    var productInfo = await InAppPurchaseService.GetProductInfo(_productId);

                    if (productInfo != null)
                    {
                        // The configured template gets the currency symbol as {0} and the price as
                        // {1}. For example, "{0}{1} per month" with "$" and 4.99 gives "$4.99 per
                        // month".
                        PurchaseText = string.Format(AppConfiguration.Current.Get(x => x.Settings.SubscriptionButtonTemplate), productInfo?.CurrencySymbol, productInfo?.Price);
                        DescriptionText = dsc.Description;

                        // Reset replaces the whole list. When the configuration has no benefits,
                        // whatever the collection already held stays.
                        if (dsc.Benefits.Any())
                        {
                            BenefitsSource.Reset(dsc.Benefits.Select(a => new BenefitViewModel(Page) { DisplayName = a }).ToList());
                        }

                        // A product check that returns false shows a popup. An exception from the
                        // check is only logged and tracked, so the loaded offer stays on screen.
                        try
                        {
                            if (!await InAppPurchaseService.CheckProductAsync(_productId))
                            {
                                ShowConnectionErrorPopup();
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Current.Error(ex);
                            Analytics.Current.TrackException(ex);
                        }
                    }
                    else
                    {
                        await ShowStorePurchaseErrorPopupAsync(true);
                    }
                }
                else
                {
                    ShowConnectionErrorPopup();
                }
            }
            else
            {
                ShowConnectionErrorPopup();
            }

            // Reached on every path that completes, including after an awaited store error popup.
            // It re-enables the buttons.
            IsLoading = false;
        }

        /// <summary>
        /// Sets IsLoading but leaves clearing it to HandlePaymentResponse, which the purchase
        /// service calls with the outcome.
        /// </summary>
        public async Task Purchase()
        {
            IsLoading = true;
            await InAppPurchaseService.MakePurchase(_productId, HandlePaymentResponse);
        }

        public async Task Restore()
        {
            IsLoading = true;
            await InAppPurchaseService.RestorePurchases(_productId, HandlePaymentResponse);
        }

        /// <summary>
        /// Handles store outcomes. Success states sync the subscription and navigate.
        /// DeferredSuccess and RestoredNone do nothing visible. Every other state shows the store
        /// error popup without navigating back.
        /// </summary>
        private async void HandlePaymentResponse(PurchaseState state, AbstractBffSubscription subscription)
        {
            IsLoading = true;

            if (state == PurchaseState.RestoredSuccess ||
                state == PurchaseState.PurchasedSuccess)
            {
                // User details are refreshed right after the sync, before its result is inspected,
                // so the refresh happens whether or not the sync reported an error.
                var response = await _galdalinService.SyncSubscriptionAsync(subscription);

                await _userManager.RefreshUserDetails();

                if (response.Error != null)
                {
                    Logger.Current.Error(response.Error);
                    Analytics.Current.TrackException(response.Error);
                    await ShowBffPurchaseErrorPopupAsync();
                    IsLoading = false;
                }
                else if (response.Result.SubscriptionStatus == BffDigitalMembershipCreatedResponseSubscriptionStatus.EXPIRED)
                {
                    var exception = new Exception($"SubscriptionStatus is {response.Result.SubscriptionStatus}");
                    Logger.Current.Error(exception);
                    Analytics.Current.TrackException(exception);
                    await ShowPurchaseExpiredErrorPopupAsync();
                    IsLoading = false;
                }
                else
                {
                    // Success path. It raises the config event and the join bookkeeping before
                    // navigating.
                    AppConfiguration.SendRemoteConfigReceivedEvent();
                    OnDigitalMembershipJoinSuccess();

                    // PERSONAL_INFO_REQUIRED sends the user to the payment user info page. Any
                    // other member status closes this page.
                    if (response?.Result?.MemberStatus == BffDigitalMembershipCreatedResponseMemberStatus.PERSONAL_INFO_REQUIRED)
                    {
                        await PushPageAsync(new PaymentUserInfoPage(true));
                    }
                    else
                    {
                        await PopPageAsync();
                    }
                }
            }
            else if (state != PurchaseState.DeferredSuccess &&
                     state != PurchaseState.RestoredNone)
            {
                await ShowStorePurchaseErrorPopupAsync(false);
            }

            // For DeferredSuccess and RestoredNone, IsLoading stays true, so the buttons remain
            // disabled after a deferred purchase or an empty restore. Error branches above already
            // cleared it, so the assignment here is then a no-op.
            if (state != PurchaseState.DeferredSuccess && state != PurchaseState.RestoredNone)
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Records a join event carrying the DigitalExperience value as text, or an empty string
        /// when there is no membership or value. It then clears cached workouts through the remote
        /// service and raises the app-wide purchase event.
        /// </summary>
        private void OnDigitalMembershipJoinSuccess()
        {
            Analytics.Current.TrackEvent(
                Analytics.EventKeys.DigitalMembershipJoin,
                new AnalyticsProperties
                {
                    { Analytics.PropertyKeys.BaseMembership, _userManager.Membership?.DigitalExperience != null ? _userManager.Membership.DigitalExperience.Value.ToString() : string.Empty }
                });

            _galdalinService.ClearCachedWorkouts();

            AppEvents.PurchasesDigitalMembership();
        }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }

            set
            {
                if (_isLoading == value)
                    return;

                // ButtonsEnabled is updated only when SetProperty reports a real change. For
                // example, setting true while already true touches nothing.
                if (SetProperty(ref _isLoading, value))
                    ButtonsEnabled = !IsLoading;
            }
        }

        /// <summary>
        /// The three error popups share the title, icon and OK button and differ only in message.
        /// This one shows the sync failure message and closes without navigating.
        /// </summary>
        public async Task ShowBffPurchaseErrorPopupAsync()
        {
            var button = new PopupOptionModel()
            {
                Title = AppResources.General_NotAvailable_Title,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = AppResources.General_OkText
            };
            var popup = new ExtendedConfirmationPopup(AppResources.DigitalMembershipViewModel_BffPurchaseErrorPopup, button);
            await popup.ShowAsync();
        }

        /// <summary>
        /// Unlike the other popups, this one ignores taps outside it. With navigateBackOnClose
        /// true, its OK button also runs BackCommand, as OnAppear requests when product info is
        /// missing.
        /// </summary>
        public async Task ShowStorePurchaseErrorPopupAsync(bool navigateBackOnClose)
        {
            var button = new PopupOptionModel()
            {
                Title = AppResources.General_NotAvailable_Title,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = AppResources.General_OkText,
                IgnoreClickOutside = true,
            };

            if (navigateBackOnClose)
                button.PrimaryCommand = BackCommand;

            var popup = new ExtendedConfirmationPopup(AppResources.DigitalMembershipViewModel_StorePurchaseErrorPopup, button);
            await popup.ShowAsync();
        }

        /// <summary>
        /// Shown when the synced subscription comes back EXPIRED. Closing it keeps the user on the
        /// offer page.
        /// </summary>
        private async Task ShowPurchaseExpiredErrorPopupAsync()
        {
            var button = new PopupOptionModel()
            {
                Title = AppResources.General_NotAvailable_Title,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = AppResources.General_OkText
            };
            var popup = new ExtendedConfirmationPopup(AppResources.DigitalMembershipViewModel_ShowPurchaseExpiredErrorPopup, button);
            await popup.ShowAsync();
        }

        /// <summary>
        /// Disables the buttons as the page starts to leave, without touching IsLoading. A later
        /// change of IsLoading from true to false would still set ButtonsEnabled back to true.
        /// </summary>
        private void OnBeforeDisappearingCommand()
        {
            ButtonsEnabled = false;
        }
    }
}
