/*
 * Shows one member's agreement details and lets them share its documents. InitializeAsync fetches
 * the agreement once through ProcessRequest and copies its fields into bindable properties. It
 * splits the document list by Location into contract documents and other documents. DownloadFile
 * fetches one document by Id and hands the bytes to the share service as a PDF. IsBusy and
 * IsContentHidden start true and clear only after a successful load. With no connection, a popup
 * closes the page if no data has loaded.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LORVINOR.Core;
using LORVINOR.Forms.CustomControls;
using LORVINOR.Forms.ExtensionMethods;
using LORVINOR.Forms.Resources;
using LORVINOR.OSDepend;
using LORVINOR.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class AgreementInfoViewModel : ViewModelBase
    {
        #region Private Variables

        /// <summary>
        /// Documents whose Location equals this value under ordinal == go to Documents; every other
        /// document goes to OtherDocuments, including one with a null Location.
        /// </summary>
        const string _contractFile = "MBS";

        string _number;
        string _agreementBeganDate;
        double? _downPayment;
        string _autoRenew;
        string _membershipStartDate;
        string _membershipStatus;
        string _membershipType;
        string _address;
        Models.DTO.GALDALIN.MobileService.AgreementHomeClub _homeGymAddressInfo;
        SmartObservableCollection<AgreementDocumentViewModel> _documents;
        SmartObservableCollection<AgreementDocumentViewModel> _otherDocuments;
        /// <summary>
        /// IsBusy and IsContentHidden are set true together before loading and cleared together
        /// only on success; IsContentHidden also decides whether the no-connection popup closes the
        /// page.
        /// </summary>
        bool _isContentHidden, _hasOtherDocs, _isBusy;

        IPFX _galdalinServices;
        IShareService _shareService;
        ILocalize _localize;
        #endregion

        #region Properties

        public string Number
        {
            get => _number;
            set
            {
                // An unchanged value returns early, so SetProperty raises no notification; the
                // setters below follow the same pattern with the comparison suited to their type.
                if (string.Equals(_number, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _number, value);
            }
        }

        public string AgreementBeganDate
        {
            get => _agreementBeganDate;
            set
            {
                if (string.Equals(_agreementBeganDate, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _agreementBeganDate, value);
            }
        }

        public double? DownPayment
        {
            get => _downPayment;
            set
            {
                // Nullable Equals treats two nulls as equal and null versus any number as
                // different, so going from null to 0.0 still notifies.
                if (_downPayment.Equals(value))
                {
                    return;
                }

                SetProperty(ref _downPayment, value);
            }
        }

        public string AutoRenew
        {
            get => _autoRenew;
            set
            {
                if (string.Equals(_autoRenew, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _autoRenew, value);
            }
        }

        public string MembershipStartDate
        {
            get => _membershipStartDate;
            set
            {
                if (string.Equals(_membershipStartDate, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _membershipStartDate, value);
            }
        }

        public string MembershipStatus
        {
            get => _membershipStatus;
            set
            {
                if (string.Equals(_membershipStatus, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _membershipStatus, value);
            }
        }

        public string MembershipType
        {
            get => _membershipType;
            set
            {
                if (string.Equals(_membershipType, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _membershipType, value);
            }
        }

        public string Address
        {
            get => _address;
            set
            {
                if (string.Equals(_address, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _address, value);
            }
        }

        public Models.DTO.GALDALIN.MobileService.AgreementHomeClub HomeGymAddressInfo
        {
            get => _homeGymAddressInfo;
            set
            {
                if (Equals(_homeGymAddressInfo, value))
                {
                    return;
                }

                SetProperty(ref _homeGymAddressInfo, value);
            }
        }

        public SmartObservableCollection<AgreementDocumentViewModel> Documents
        {
            get => _documents;
            set
            {
                if (Equals(_documents, value))
                {
                    return;
                }

                SetProperty(ref _documents, value);
            }
        }

        public SmartObservableCollection<AgreementDocumentViewModel> OtherDocuments
        {
            get => _otherDocuments;
            set
            {
                if (Equals(_otherDocuments, value))
                {
                    return;
                }

                SetProperty(ref _otherDocuments, value);
            }
        }

        public bool IsContentHidden
        {
            get => _isContentHidden;
            set
            {
                if (_isContentHidden == value)
                {
                    return;
                }

                SetProperty(ref _isContentHidden, value);
            }
        }

        public bool HasOtherDocs
        {
            get => _hasOtherDocs;
            set
            {
                if (_hasOtherDocs == value)
                {
                    return;
                }

                SetProperty(ref _hasOtherDocs, value);
            }
        }

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy == value)
                {
                    return;
                }

                SetProperty(ref _isBusy, value);
            }
        }

        public ICommand BackCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand(BackAsync, this));
        }

        public ICommand DownloadFileCommand
        {
            get => LazyCommandInitializer(() => new ExtendedCommand<object>(DownloadFile, this));
        }

        /// <summary>
        /// A new Command is built on every read of this property, unlike the two commands above;
        /// running it starts InitializeAsync without the caller awaiting it.
        /// </summary>
        public ICommand InitializeCommand => new Command(async () => await InitializeAsync());

        #endregion

        #region Constructors

        public AgreementInfoViewModel(
            ContentPageBase pageBase,
            IPFX galdalinServices,
            IShareService shareService,
            ILocalize localize) : base(pageBase)
        {

            _galdalinServices = galdalinServices;
            _shareService = shareService;
            _localize = localize;

            // Starting hidden and busy keeps the page in its loading state until InitializeAsync
            // has filled the fields.
            IsBusy = IsContentHidden = true;
        }
        #endregion

        #region Methods

        async Task BackAsync()
        {
            await PopPageModalAsync();
        }

        /// <summary>
        /// The command passes an object; anything that is not an AgreementDocumentViewModel is
        /// ignored and no flag is touched.
        /// </summary>
        async Task DownloadFile(object document)
        {
            if (document is AgreementDocumentViewModel doc)
            {
                // The flag sits on this row's own view model, so only the tapped document shows
                // loading; it is cleared once any of the three branches below finishes.
                doc.IsDocumentLoading = true;

                var downloadDocumentResult = await _galdalinServices.DownloadDocumentAsync(doc.Id);

                // The network check runs after the download returns; with no internet access the
                // no-internet alert is shown even if the result also holds an error.
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    // The alert is not awaited, so the loading flag clears while the alert is
                    // still on screen.
                    UserDialogs.Instance.AlertAsync(Strings.DownloadDocumentNoInternetTextError, Strings.General_OopsText);
                }
                else if (downloadDocumentResult.Error != null)
                {
                    UserDialogs.Instance.AlertAsync(downloadDocumentResult.Error.Message, Strings.General_OopsText);
                }
                else
                {
                    var fileResult = downloadDocumentResult.Result;

                    if (fileResult != null)
                    {
                        // Slashes are stripped from the name, so "Plan 1/2" becomes "Plan 12"; if
                        // Name is null the document Id is used as the file name.
                        await _shareService.Share(fileResult, doc.Name?.Replace("/", string.Empty) ?? doc.Id, ShareFileType.Pdf);
                    }
                }

                doc.IsDocumentLoading = false;
            }
        }

        public async Task InitializeAsync()
        {
            // Re-hiding here makes a repeated call show the loading state again, even over content
            // that loaded before.
            IsBusy = IsContentHidden = true;

            var agreementInformationResult = await ProcessRequest(x => x.GetAgreementInfoAsync());

            // Only a non-null Result fills the page; otherwise just IsBusy clears and the content
            // stays hidden, which the popup later relies on.
            if (agreementInformationResult.Result != null)
            {
                Number = agreementInformationResult.Result.AgreementNumber;
                AgreementBeganDate = GetDate(agreementInformationResult.Result.BeginDate);
                DownPayment = agreementInformationResult.Result.DownPayment;
                AutoRenew = agreementInformationResult.Result.RenewalType;
                MembershipStartDate = GetDate(agreementInformationResult.Result.MemberSinceDate);
                MembershipStatus = agreementInformationResult.Result.MembershipStatus;
                MembershipType = agreementInformationResult.Result.DigitalExperience.ToPlanName();
                HomeGymAddressInfo = agreementInformationResult.Result.HomeClub;

                // The address text is rebuilt only when the home club, its Location and its
                // Address are all present; otherwise Address keeps whatever it held before.
                if (HomeGymAddressInfo?.Location?.Address != null)
                {
                    // Each part starts on a new line, and the state code and postal code share a
                    // line; Line1 "1 Main St", City "Springfield", StateCode "IL", PostalCode
                    // "62701" and Telephone "555-0100" give "\n1 Main St\nSpringfield,\nIL
                    // 62701\n555-0100".
                    Address = $"\n{HomeGymAddressInfo.Location.Address.Line1}" +
                              $"\n{HomeGymAddressInfo.Location.Address.City}," +
                              $"\n{HomeGymAddressInfo.Location.Address.StateCode} " +
                              $"{HomeGymAddressInfo.Location.Address.PostalCode}" +
                              $"\n{HomeGymAddressInfo.Telephone}";
                }

                // The document list is filtered twice, once for each side of the Location test.
                // Each entry becomes a fresh view model carrying only Id and Name, so a reload
                // resets every loading flag.
                Documents = new SmartObservableCollection<AgreementDocumentViewModel>(agreementInformationResult.Result.Documents.Where(doc => doc.Location == _contractFile).Select(doc => new AgreementDocumentViewModel { Id = doc.Id, Name = doc.Name }));
                OtherDocuments = new SmartObservableCollection<AgreementDocumentViewModel>(agreementInformationResult.Result.Documents.Where(doc => doc.Location != _contractFile).Select(doc => new AgreementDocumentViewModel { Id = doc.Id, Name = doc.Name }));

                // This flag reflects only the second collection; an empty OtherDocuments gives
                // false.
                HasOtherDocs = OtherDocuments.Any();

                IsBusy = IsContentHidden = false;
            }
            else
            {
                IsBusy = false;
            }

            // CheckConnection is read after the load whether or not it succeeded, so the popup can
            // also appear over content that did load.
            if (!CheckConnection)
            {
                ShowAgreementInfoNoConnectionPopup();
            }
        }

        /// <summary>
        /// Clicking outside cannot dismiss this popup. Its single button pops the page only while
        /// IsContentHidden is true, meaning no agreement data loaded; otherwise the loaded page
        /// stays open. The popup is started without being awaited.
        /// </summary>
        void ShowAgreementInfoNoConnectionPopup()
        {
            new ExtendedConfirmationPopup(Strings.AgreementInfoNoInternetConnectionTextError, new PopupOptionModel
            {
                Title = Strings.General_NotAvailable_Title,
                SvgResourcePath = "resource://LORVINOR.Forms.Resources.SvgImages.oops.svg",
                PrimaryButtonText = Strings.General_OkText,
                IgnoreClickOutside = true,
                PrimaryCommand = new Command(_ =>
                {
                    if (IsContentHidden)
                    {
                        PopPageAsync();
                    }
                })
            }).ShowAsync().DoNotAwait();
        }

        /// <summary>
        /// A null date becomes an empty string rather than a default date. Any other value is
        /// formatted with the current culture's short date pattern and that same culture's
        /// formatting rules.
        /// </summary>
        string GetDate(DateTime? beginDate)
        {
            if (beginDate != null)
            {
                return beginDate.Value.ToString(_localize.GetCurrentCultureInfo().DateTimeFormat.ShortDatePattern,
                    _localize.GetCurrentCultureInfo());
            }
            return string.Empty;
        }
        #endregion
    }
}
