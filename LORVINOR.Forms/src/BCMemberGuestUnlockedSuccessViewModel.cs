/*
 * Backs a guest screen that extends the base guest view with delete and show-barcode actions plus
 * an IsLoading flag. Showing the barcode either opens a key tag questionnaire modally first or
 * pushes the guest barcode page directly. Deleting first opens a confirmation popup. Only its
 * Delete button calls the service with the guest's user id, then pops the page on success or shows
 * an error alert.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class BCMemberGuestUnlockedSuccessViewModel : BCMemberGuestUnlockedViewModel
    {
        /// <summary>
        /// Used here only to delete the guest.
        /// </summary>
        private readonly IPFX _galdalinService;
        private readonly IDialogService _dialogService;
        private readonly IResourceService _resourceService;
        private readonly IFeatureAvailability _featureAvailability;

        /// <summary>
        /// Kept so the barcode page and the delete request use the same guest the base class was
        /// built from.
        /// </summary>
        private readonly BlackCardGuestModel _guestModel;

        /// <summary>
        /// True only while the delete request is running.
        /// </summary>
        private bool _isLoading;


        public BCMemberGuestUnlockedSuccessViewModel(
            ContentPageBase pageBase,
            BlackCardGuestModel guestModel,
            IPFX galdalinService,
            IDialogService dialogService,
            IResourceService resourceService,
            ILocalizationService localizationService,
            IFeatureAvailability featureAvailability) : base(pageBase, guestModel, localizationService)
        {
            _galdalinService = galdalinService;
            _dialogService = dialogService;
            _resourceService = resourceService;
            _featureAvailability = featureAvailability;

            _guestModel = guestModel;
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => this.SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// This only opens the confirmation popup; the guest is deleted later, from the popup's
        /// Delete button.
        /// </summary>
        public ICommand DeleteCommand => this.LazyCommandInitializer(() => new ExtendedCommand(DeleteHandlerAsync));

        public ICommand ShowGuestBarcodeCommand => this.LazyCommandInitializer(()=> new ExtendedCommand(ShowGuestBarcodeAsync));

        private async Task ShowGuestBarcodeAsync()
        {
            // Both checks must pass for the questionnaire to appear; if either fails, the barcode
            // page is pushed directly.
            if (_featureAvailability.ShowKeytagQuestionnaire.IsAvailable && KeyTagQuestionnaireViewModel.IsShowTimeHasCome())
            {
                // The questionnaire page gets a callback that pushes the barcode page, so when the
                // barcode appears depends on when that page invokes it.
                var nav = new TransparentNavigationPage(new KeyTagQuestionnairePage(async () =>
                {
                    await PushPageAsync(new BCMemberGuestUnlockedPage(_guestModel));
                }));

                // Pushed modally on Page.Navigation rather than through PushPageAsync, so it sits
                // above the current navigation stack.
                await Page.Navigation.PushModalAsync(nav);
            }
            else
            {
                await PushPageAsync(new BCMemberGuestUnlockedPage(_guestModel));
            }
        }

        private void DeleteHandlerAsync()
        {
            // The primary button is Cancel and has no command here; only the secondary Delete
            // button starts the deletion.
            var deleteGuestPopup = new ExtendedConfirmationPopup(Strings.BlackCardGuestsListPage_AreYouSureToRemove,
                new PopupOptionModel
                {
                    Title = Strings.BlackCardGuestsListPage_DeleteGuest,
                    BackgroundIconColor = _resourceService.Get<Color>(ResourceKeys.Global_Colors_PFPurple),
                    SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.ic_trashcan.svg",
                    PrimaryButtonText = Strings.General_CancelText,
                    SecondaryButtonButtonText = Strings.Delete,
                    SecondaryButtonCommand = new Command(()=>
                    {
                        DeleteGuestAsync();
                    })
                });
            // The popup is not awaited, so this handler returns as soon as the popup is shown.
            deleteGuestPopup.ShowAsync().DoNotAwait();
        }

        private async Task DeleteGuestAsync()
        {
            IsLoading = true;

            // The guest is identified to the service by GaldalinUserId, not by barcode.
            var response = await _galdalinService.DeleteBlackCardGuestAsync(_guestModel.GaldalinUserId);

            // Only a response whose source is Service counts as success; any other source leaves
            // the page open and shows the generic error.
            if (response.ResultSource == GALDALINServicesResponse.Source.Service)
            {
                await PopPageAsync();
            }
            else
            {
                await _dialogService.ShowAlertAsync(Strings.General_ErrorOccurredDescription, Strings.General_ErrorOccurredTitle);
            }

            // Cleared after both the success and the error branch.
            IsLoading = false;
        }
    }
}
