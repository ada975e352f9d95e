/*
 * Drives a modal form that collects a membership barcode, zip code and birth year and submits them
 * through ReLinkMembershipAsync. When linkMembership is true it links a membership; when false it
 * runs a security check against the barcode already stored on the user's membership. The
 * constructor picks the mode's texts and starting barcode, then builds three entry view models
 * whose validation commands set their Error text. ApplayHandle runs every validation, submits only
 * when IsSubmitEnable holds, and routes the result to navigation or an error popup, reporting each
 * outcome to Analytics through TrackLinkingResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class SecurityCheckMembershipViewModel : ViewModelBase
    {

        /// <summary>
        /// Fields that must all be valid before submission. Assigning a different list re-raises
        /// IsSubmitEnable so bound controls refresh; it is assigned once, in
        /// InitializeEntryViewModels.
        /// </summary>
        List<EntryWithErrorViewModel> _requiredFields
        {
            get => _requiredFieldsList;
            set
            {
                if (Equals(_requiredFieldsList, value))
                {
                    return;
                }

                _requiredFieldsList = value;
                OnPropertyChanged(nameof(IsSubmitEnable));
                OnPropertyChanged(nameof(_requiredFields));
            }
        }

        bool _linkMembership;

        readonly IPFX _galdalinService;
        readonly IUserManager _userManager;
        Action _onResult;

        List<EntryWithErrorViewModel> _requiredFieldsList;

        EntryWithErrorViewModel _barCodeViewModel;

        public EntryWithErrorViewModel BarCodeViewModel
        {
            get => _barCodeViewModel;
            set
            {
                if (Equals(_barCodeViewModel, value))
                {
                    return;
                }

                _barCodeViewModel = value;
                OnPropertyChanged(nameof(BarCodeViewModel));
            }
        }

        EntryWithErrorViewModel _zipCodeViewModel;

        public EntryWithErrorViewModel ZipCodeViewModel
        {
            get => _zipCodeViewModel;
            set
            {
                if (Equals(_zipCodeViewModel, value))
                {
                    return;
                }

                _zipCodeViewModel = value;
                OnPropertyChanged(nameof(ZipCodeViewModel));
            }
        }

        PickerEntryWithErrorViewModel<string> _dobViewModel;

        public PickerEntryWithErrorViewModel<string> DOBViewModel
        {
            get => _dobViewModel;
            set
            {
                if (Equals(_dobViewModel, value))
                {
                    return;
                }

                _dobViewModel = value;
                OnPropertyChanged(nameof(DOBViewModel));
            }
        }

        /// <summary>
        /// True only when every required field reports IsModalValid. The validation helpers raise
        /// its change notification after they update an Error, which keeps the submit state
        /// current.
        /// </summary>
        public bool IsSubmitEnable => _requiredFields.All(x => x.IsModalValid);

        bool _isLoading;

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value)
                {
                    return;
                }

                SetProperty(ref _isLoading, value);
            }
        }

        bool _isBarcodeVisible;

        public bool IsBarcodeVisible
        {
            get => _isBarcodeVisible;
            set
            {
                if (_isBarcodeVisible == value)
                {
                    return;
                }

                SetProperty(ref _isBarcodeVisible, value);
            }
        }

        /// <summary>
        /// Records how the barcode arrived for analytics. It is Camera when the constructor
        /// receives a non-blank barcode and Manual otherwise, and it switches to Manual as soon as
        /// the user edits the entry; it is only reported in linking mode.
        /// </summary>
        private BarcodeEntryMode _barcodeEntryModeForTracking = BarcodeEntryMode.Manual;

        string _description;

        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal))
                {
                    return;
                }

                _description = value;
                OnPropertyChanged(nameof(Description));
            }
        }

        public SecurityCheckMembershipViewModel(
            ContentPageBase pageBase,
            bool linkMembership,
            string barcode,
            Action onResult,
            IPFX galdalinService,
            IUserManager userManager) : base(pageBase)
        {
            _linkMembership = linkMembership;
            _galdalinService = galdalinService;
            _userManager = userManager;
            _onResult = onResult;

            // Decided from the barcode passed in, before security-check mode replaces that barcode
            // with the stored one.
            _barcodeEntryModeForTracking = string.IsNullOrWhiteSpace(barcode) ? BarcodeEntryMode.Manual : BarcodeEntryMode.Camera;

            Title = _linkMembership ? Strings.LinkMyAccount_Title : Strings.SecurityCheck_Title;
            Description = _linkMembership ?
                Strings.LinkMyAccount_DescriptionText :
                Strings.LinkMyAccount_SecurityText;

            // The barcode entry is shown only when linking; a security check uses the stored
            // barcode without showing it.
            IsBarcodeVisible = _linkMembership;

            if (!_linkMembership)
            {
                // Null when there is no membership, so the field starts empty and its required
                // check then reports an error.
                barcode = _userManager.Membership?.AbcBarcode;
            }

            InitializeEntryViewModels(barcode);
        }

        void InitializeEntryViewModels(string barcode)
        {
            BarCodeViewModel = new EntryWithErrorViewModel(Page)
            {
                ValidationCommand = new Command(() =>
                {
                    CheckIfValueEmpty(BarCodeViewModel);
                }),
                Placeholder = Strings.Barcode_Text,
                Value = barcode,
                ValueChanged = (val) =>
                {
                    // The initial barcode is assigned to Value before this handler is set in the
                    // initializer, so it cannot trigger it. Only later changes reset the tracking
                    // mode to Manual.
                    _barcodeEntryModeForTracking = BarcodeEntryMode.Manual;
                }
            };


            ZipCodeViewModel = new EntryWithErrorViewModel(Page)
            {
                ValidationCommand = new Command(() =>
                {
                    CheckZipCodeValue(ZipCodeViewModel);
                }),
                Placeholder = Strings.ZipCode,
                Value = ""
            };

            // Birth years come from a range of 131 values starting 130 years before the current
            // year, reversed so the current year is listed first and the current year minus 130 is
            // last.
            DOBViewModel = new PickerEntryWithErrorViewModel<string>(Page)
            {
                ValidationCommand = new Command(() =>
                {
                    CheckIfValueEmpty(DOBViewModel);
                }),
                Placeholder = Strings.BirthYear_Text,
                Source =
                Enumerable.Range(DateTime.Now.Year - 130, 131)
                .Reverse().Select(x => x.ToString()).ToList()
            };

            // This order is the order in which ApplayHandle runs the validators. DOBViewModel fits
            // in the list because the picker model is an EntryWithErrorViewModel.
            _requiredFields = new List<EntryWithErrorViewModel> { BarCodeViewModel, ZipCodeViewModel, DOBViewModel };

           
        }

        /// <summary>
        /// Closes the modal; the not-found popup uses it as its primary action in linking mode.
        /// </summary>
        public ICommand CancelCommand =>
            LazyCommandInitializer(() =>
                new ExtendedCommand(async () =>
                {
                    await PopPageModalAsync();
                })
           );

        public ICommand ApplayCommand =>
            LazyCommandInitializer(() =>
                new ExtendedCommand(ApplayHandle)
           );

        /// <summary>
        /// Also closes the modal; the general error popup's OK button uses it.
        /// </summary>
        public override ICommand BackCommand =>
           LazyCommandInitializer(() =>
               new ExtendedCommand(async () =>
               {
                   await PopPageModalAsync();
               })
           );

        /// <summary>
        /// Builds a new Command on each read, unlike the lazily initialized commands above.
        /// </summary>
        public Command AppearingCommand =>
            new Command(async () =>
            {
                await OnAppear();
            });

        async Task OnAppear()
        {
            // Only warns about a missing connection. ApplayHandle repeats the check because the
            // connection can drop after the page appears.
            if (!CheckConnection)
            {
                ShowConnectionErrorPopup();
            }
        }

        async Task ApplayHandle()
        {
            if (!CheckConnection)
            {
                ShowConnectionErrorPopup();
            }
            else
            {
                // Runs every validator, so each empty or invalid entry shows its error at once
                // rather than only the first. IsSubmitEnable is read only after all of them have
                // run.
                _requiredFields.ForEach(x =>
                {
                    x.ValidationCommand?.Execute(null);
                });

                // Covers the request. It is cleared below once the awaited request returns, which
                // can happen before the dispatched result handling has run.
                IsLoading = true;

                // When any field is invalid, nothing is sent and only the field errors are shown.
                if (IsSubmitEnable)
                {
                    var response = await ProcessRequest<MembershipLinkingResult>(x => x.ReLinkMembershipAsync(BarCodeViewModel.Value, ZipCodeViewModel.Value, DOBViewModel.Value));
                    // Result handling is posted to the UI thread because it shows popups and
                    // navigates. Success navigates, MembershipNotFound shows the try-again popup,
                    // and any other result shows the general error.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        switch (response.Result)
                        {
                            case MembershipLinkingResult.Success:
                            // Started without awaiting, so the dispatched callback returns
                            // immediately.
                            GoToMembershipSuccess().DoNotAwait();
                            break;
                            case MembershipLinkingResult.MembershipNotFound:
                            ShowLinkMembershipError(response.Result);
                            break;
                            default:
                            ShowGeneralError(response.Result);
                            break;

                        }
                    });
                }

                IsLoading = false;
            }


        }

        async Task GoToMembershipSuccess()
        {
            TrackLinkingResult(MembershipLinkingResult.Success);
            // Refreshes the user details before navigating, so the next screen and the callback
            // see the updated membership.
            await _userManager.RefreshUserDetails();
            if (_linkMembership)
            {
                var linkPage = new LinkMembershipSuccessPage();
                await PushPageAsync(linkPage);
            }
            else
            {
                // The modal is closed before the callback runs, so the caller acts after this page
                // has gone.
                await PopPageModalAsync();
                _onResult?.Invoke();
            }
        }

        void ShowLinkMembershipError(MembershipLinkingResult result)
        {
            TrackLinkingResult(result);
            ShowErrorPopup();
        }

        void ShowGeneralError(MembershipLinkingResult result)
        {
            TrackLinkingResult(result);
            ShowGeneralErrorPopup();
        }

        void CheckIfValueEmpty(EntryWithErrorViewModel model)
        {
            model.Error = string.IsNullOrWhiteSpace(model.Value) ? Strings.ErrorRequiredField : string.Empty;
            OnPropertyChanged(nameof(IsSubmitEnable));
        }

        void CheckZipCodeValue(EntryWithErrorViewModel model)
        {
            // The checks run in this order so the required-field message wins. For example, "" and
            // "     " both end with ErrorRequiredField, "123" gives ErrorValidPostalCode, and
            // "12345" leaves Error empty.
            model.Error = "";
            if (model.Value.Length < 5)
            {
                model.Error = Strings.ErrorValidPostalCode;
            }
            if (string.IsNullOrWhiteSpace(model.Value))
            {
                model.Error = Strings.ErrorRequiredField;
            }
            OnPropertyChanged(nameof(IsSubmitEnable));
        }

        void TrackLinkingResult(MembershipLinkingResult result)
        {
            var properties = new AnalyticsProperties();

            if (_linkMembership)
            {
                // Adds the lower-cased enum name, "camera" or "manual", only in linking mode.
                properties.AddOrUpdate(Analytics.PropertyKeys.Trigger, _barcodeEntryModeForTracking.ToString().ToLower());
            }

            properties.AddOrUpdate(Analytics.PropertyKeys.Message, result.ToString());

            // The event key depends on the mode. Message carries the result's enum name, for
            // example "Success" or "MembershipNotFound".
            Analytics.Current.TrackEvent(_linkMembership ? Analytics.EventKeys.LinkMembership : Analytics.EventKeys.SecurityCheckMembership, properties);
        }

        public void ShowErrorPopup()
        {
            // Try Again closes the modal through CancelCommand only in linking mode; in
            // security-check mode the popup gets no primary command. Clicks outside the popup are
            // ignored in both modes.
            var pOpup = new PopupOptionModel
            {
                Title = Strings.AccessFailed_Text,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.TryAgain_Text,
                PrimaryCommand = _linkMembership ? CancelCommand : null,
                IgnoreClickOutside = true
            };

            // The message text depends on the mode, while the title and image are shared with the
            // general error popup.
            var confirmationModal = new ExtendedConfirmationPopup(_linkMembership ? Strings.LinkMyAccountError_Text : Strings.SecurityCheckError_Text, pOpup);
            confirmationModal.ShowAsync().DoNotAwait();
        }

        public void ShowGeneralErrorPopup()
        {
            // Used for every result other than Success and MembershipNotFound. Its OK button
            // closes the modal through BackCommand in both modes.
            var pOpup = new PopupOptionModel
            {
                Title = Strings.AccessFailed_Text,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.General_OkText,
                PrimaryCommand = BackCommand,
                IgnoreClickOutside = true,
            };

            var confirmationModal = new ExtendedConfirmationPopup(Strings.GeneralText_Error, pOpup);
            confirmationModal.ShowAsync().DoNotAwait();
        }

        public override bool BlockLink()
        {
            return true;
        }
    }
}
