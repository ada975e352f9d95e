/*
 * Drives a subscription upgrade page for one offer. The constructor builds the fee strings from
 * the offer's standard fee. Three commands use the shared IPFX service and offer: skip closes the
 * modal page; upgrade posts the offer id, then on success records analytics, closes the page and
 * sends the state machine a membership link, and otherwise shows an error popup; preview fetches
 * the agreement document and either opens it in an in-app page on iOS or shares it as a PDF
 * elsewhere. IsBusy is raised around the upgrade and preview calls.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Forms;
using static LORVINOR.Forms.ExtensionMethods.AnalyticsExtensions;
using static LORVINOR.Forms.ExtensionMethods.EnumExtensions;
using static LORVINOR.Forms.ExtensionMethods.FormatHelper;

namespace LORVINOR.Forms.Upgrade.Subscription
{
    public class BaseSubscriptionViewModel : ViewModelBase
    {
        #region Constants/Readonly

        /// <summary>
        /// Protected so that subclasses can reach the same service and offer the commands use.
        /// </summary>
        protected readonly IPFX Galdalin;
        protected readonly BffSingleOffer Offer;

        readonly IStateMachine _stateMachine;
        readonly IUserManager _userManager;
        readonly IShareService _shareService;

        #endregion

        #region Bindable Properties

        public string Fee { get; set; }
        public string FeeDescriptor { get; set; }
        public string FeePeriod { get; set; }


        /// <summary>
        /// The label follows the same platform split as ShowPreviewHandler: iOS opens an in-app
        /// preview page, while other platforms hand the file to the share service.
        /// </summary>
        public string PreviewAgreementText
        {
            get
            {
                if (Device.RuntimePlatform == Device.iOS)
                    return Strings.PreviewAgreement;
                return Strings.BaseSubscription_OpenAgreementPreview;
            }
        }

        bool _isBusy;
        /// <summary>
        /// Set to true at the start of the upgrade and preview handlers, and set back to false on
        /// each of their normal exit paths.
        /// </summary>
        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        #endregion Bindable Properties

        #region Commands
        public ICommand SkipForNowCommand => LazyCommandInitializer(() => new ExtendedCommand(SkipForNowHandler));
        public ICommand ShowPreviewCommand => LazyCommandInitializer(() => new ExtendedCommand(ShowPreviewHandler));
        public ICommand UpgradeNowCommand => LazyCommandInitializer(() => new ExtendedCommand(UpgradeNowHandler));
        #endregion

        #region Constructor
        protected BaseSubscriptionViewModel(ContentPageBase pageBase, IPFX galdalin, 
            BffSingleOffer offer, IStateMachine stateMachine, IUserManager userManager, IShareService shareService) : base(pageBase)
        {
            Galdalin = galdalin;
            Offer = offer;
            _stateMachine = stateMachine;
            _userManager = userManager;
            _shareService = shareService;


            (FeePeriod, FeeDescriptor) = FormatFeeText(Offer.Fees?.Standard);
            // Fee is the period text followed directly by the descriptor, with no separator. Both
            // come from FormatFeeText, which receives null when the offer has no Fees.
            Fee = $"{FeePeriod}{FeeDescriptor}";
        }
        #endregion

        /// <summary>
        /// Closes the page without calling the upgrade service.
        /// </summary>
        async void SkipForNowHandler()
        {
            await PopPageModalAsync();
        }

        /// <summary>
        /// Only a true result returns early. A false result or an exception falls through to the
        /// error popup after the finally block.
        /// </summary>
        async void UpgradeNowHandler()
        {
            try
            {
                IsBusy = true;
                if (await Galdalin.PostUpgradeAsync(Offer.GaldalinOfferId))
                {
                    // The current plan name uses the user's membership if there is one, and the
                    // target plan comes from the offer's details.
                    Analytics.Current.TrackSuccessUpgrade(_userManager.Membership?.DigitalExperience.ToAnalyticsPlanName(), Offer.GaldalinOfferId, Offer.Details.DigitalExperience.ToAnalyticsPlanName());
                    await PopPageModalAsync();
                    // The membership link is set only after the modal page has been popped.
                    _stateMachine.SetLink(new LinkIntent(LinkIntent.IntentTypes.Membership));
                    return;
                }
            }
            catch (Exception e)
            {
                // Only the exception message is logged. The user sees the same generic error popup
                // as for a false result.
                Logger.Current.Debug(e.Message);
            }
            finally
            {
                // This runs on the success return as well, so IsBusy is cleared before the error
                // popup appears.
                IsBusy = false;
            }
            
            await new ExtendedConfirmationPopup(Strings.UpgradeErrorMessage, new PopupOptionModel
            {
                Title = Strings.UpgradeError,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.General_OkText,
                IgnoreClickOutside = false
            }).ShowAsync();
        }


        /// <summary>
        /// Unlike the other two handlers, this one returns Task rather than void.
        /// </summary>
        async Task ShowPreviewHandler()
        {
            IsBusy = true;

            var previewResponse = await Galdalin.GetAgreementDocument(Offer.GaldalinOfferId);

            // A GALDALINException gets the general error text. Any other error, or a null stream, gets
            // the agreement-specific text.
            if (previewResponse.Error != null || previewResponse.Result == null)
            {
                await new ExtendedConfirmationPopup(
                    previewResponse.Error is GALDALINException
                        ? Strings.General_ErrorOccurredDescription
                        : Strings.Agreement_Error,
                    new PopupOptionModel
                    {
                        Title = Strings.General_ErrorOccurredTitle,
                        SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                        PrimaryButtonText = Strings.General_OkText,
                        IgnoreClickOutside = false
                    }).ShowAsync();
                // Cleared here because the early return skips the reset at the end of the method.
                IsBusy = false;
                return;
            }

            var stream = previewResponse.Result;
            // The title is "Agreement_" followed by the text of the offer's DigitalExperience
            // value. It is used as the page title on iOS and as the shared file's name elsewhere.
            var agreementTitle = $"Agreement_{Offer.Details.DigitalExperience}";
            if (Device.RuntimePlatform == Device.iOS)
                await Page.Navigation.PushAsync(new PreviewAgreementPage(agreementTitle, stream));
            else 
            {
                await _shareService.Share(stream, agreementTitle, ShareFileType.Pdf);
                // IsBusy stays true for a further 500 ms after the share call completes.
                await Task.Delay(500);
            }

            IsBusy = false;
        }
    }
}
