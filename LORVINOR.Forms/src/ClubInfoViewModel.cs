/*
 * Loads one club's details and, optionally, its offers for the club page, and exposes them as
 * change-notifying properties. The constructor sets defaults, reads two feature flags, picks the
 * page colour from showOffers, and, given a non-empty id, starts InitializeAsync on a pool thread.
 * InitializeAsync awaits LoadClub, then either starts LoadOffers or clears the offers. LoadClub
 * catches any exception and LoadOffers catches GALDALINException; both show an alert and set their
 * view state to Error. Commands place calls, open maps, submit promo codes and load crowd history
 * when the page appears.
 */
using LORVINOR.Models;
using LORVINOR.Core;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Forms.Resources;
using Xamarin.Forms;
using Acr.UserDialogs;
using AddressBase = LORVINOR.Models.DTO.GALDALIN.MobileService.ClubAddress;
using GALDALINException = LORVINOR.Models.DTO.GALDALIN.GALDALINException;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Setters raise change notifications, either through SetProperty or by passing the property
    /// name to OnPropertyChanged, so bound views update as the loaders assign values from the
    /// background task.
    /// </summary>
    public class ClubInfoViewModel : ViewModelBase
    {
        #region Private Properties

        private readonly IPFX _galdalinService;
        private readonly IUserManager _userManager;
        private readonly IFeatureAvailability _featureAvailability;
        private readonly ILocalizationService _localizationService;
        private readonly IAmenitiesService _amenitiesService;
        private readonly IDeviceService _deviceService;

        private string name;
        private string address;
        private string phone;
        private ClubHoursViewModel hours;
        private string description;
        private string photoUrl;
        private SmartObservableCollection<OfferDetailViewModel> offers;
        private bool showOffers;
        private Location location;
        private ListViewState offersListState;
        private ContentViewState clubDetailsHeaderState;
        private SmartObservableCollection<string> amenities;

        private string emergencyAnnouncement;
        private string standardAnnouncement;
        private string statusAnnouncement;
        private bool showEmergencyAnnouncement;
        private bool showStandardAnnouncement;
        private bool showStatusAnnouncement;
        private bool showAnnouncements;
        private bool showAmenities;
        private string galdalinClubID;
        private string promoCode;
        private Color pageColor;
        private Color promoBorder;
        private bool invalidPromoCode;
        private string numStreet;
        private string cityStateZip;
        private string country;
        /// <summary>
        /// Null means the service gave no occupancy figure; OccupancyAvalible tests this field
        /// directly rather than the ClubOccupancy getter.
        /// </summary>
        private int? _clubOccupancy;
        /// <summary>
        /// Read once from ShowClubCapacityIndicator in the constructor and also passed to
        /// GetClubInfo with the club id.
        /// </summary>
        private bool  _isClubCapacityAvailable;
        private CrowdMeterModel _dataSource;
        /// <summary>
        /// Copied from ShowCrowdMeter at construction and fixed after that.
        /// </summary>
        private readonly bool _isCrowdMeterHistoryVisible;

        #endregion

        #region Constructors

        public ClubInfoViewModel(ContentPageBase page,
            IPFX galdalinService,
            IUserManager userManager,
            IFeatureAvailability featureAvailability,
            ILocalizationService localizationService,
            IAmenitiesService amenitiesService,
            IDeviceService deviceService,
            string galdalinClubId,
            bool showOffers,
            bool isInClubAssistanceJoin)
            : base(page)
        {
            // A placeholder until LoadClub replaces it with one built from the fetched hours
            // description.
            Hours = new ClubHoursViewModel(page);
            // Starts as an empty collection so that LoadOffers can call Reset on it;
            // InitializeAsync sets it to null when offers are off.
            Offers = new SmartObservableCollection<OfferDetailViewModel>();
            name = string.Empty;
            address = string.Empty;
            phone = string.Empty;
            description = string.Empty;
            photoUrl = string.Empty;
            // Both states start as Loading, so the views show loading until a loader switches
            // them.
            offersListState = ListViewState.Loading;
            clubDetailsHeaderState = ContentViewState.Loading;
            emergencyAnnouncement = string.Empty;
            standardAnnouncement = string.Empty;
            statusAnnouncement = string.Empty;
            galdalinClubID = string.Empty;
            promoCode = string.Empty;
            numStreet = string.Empty;
            cityStateZip = string.Empty;
            country = string.Empty;
            promoBorder = Color.Transparent;
            // ShowOffers is set before the load starts, because InitializeAsync and LoadClub read
            // it.
            ShowOffers = showOffers;
            GALDALINClubId = galdalinClubId;
            IsInClubAssistanceJoin = isInClubAssistanceJoin;
            this._galdalinService = galdalinService;
            this._userManager = userManager;
            _featureAvailability = featureAvailability;
            this._localizationService = localizationService;
            _amenitiesService = amenitiesService;
            _deviceService = deviceService;
            // Both flags are copied into bool fields here, so this instance keeps the values it
            // saw at construction.
            _isClubCapacityAvailable = featureAvailability.ShowClubCapacityIndicator.IsAvailable;
            _isCrowdMeterHistoryVisible = featureAvailability.ShowCrowdMeter.IsAvailable;
            // Without offers the page is white; with offers it uses the gray background resource.
            if (!ShowOffers)
            {
                PageColor = Color.White;
            }
            else
            {
                PageColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_Background_Gray);
            }

            // For a null or empty id nothing is fetched, so the header and the offers list stay in
            // Loading.
            if (!string.IsNullOrEmpty(galdalinClubId))
            {
                 // The task is discarded, so the constructor returns at once and the properties
                 // fill in later.
                 Task.Run(()=> InitializeAsync(galdalinClubId));
            }
        }


        /// <summary>
        /// Offers are fetched only after LoadClub finishes. LoadClub handles its failures itself,
        /// so offers still load after a club error.
        /// </summary>
        async Task InitializeAsync(string galdalinClubId)
        {
            await LoadClub(galdalinClubId);

            // DoNotAwait lets InitializeAsync finish without waiting for the offers.
            if (ShowOffers)
                LoadOffers(galdalinClubId).DoNotAwait();
            else
            {
                // With offers off the list is null and in Default state; LoadOffers, which calls
                // Offers.Reset, never runs in this branch.
                Offers = null;
                OffersListState = ListViewState.Default;
            }
        }
        #endregion

        #region Public Properties

        public string Name
        {
            get { return name; }
            set { SetProperty(ref name, value); }
        }

        public string Address
        {
            get { return address; }
            set { SetProperty(ref address, value); }
        }

        public string Phone
        {
            get { return phone; }
            set { SetProperty(ref phone, value); }
        }

        public ClubHoursViewModel Hours
        {
            get { return hours; }
            set { SetProperty(ref hours, value); }
        }

        public Location Location
        {
            get { return location; }
            set { SetProperty(ref location, value); }
        }

        public string Description
        {
            get { return description; }
            set { SetProperty(ref description, value); }
        }

        public string PhotoUrl
        {
            get { return photoUrl; }
            set { SetProperty(ref photoUrl, value); }
        }

        public SmartObservableCollection<OfferDetailViewModel> Offers
        {
            get { return offers; }
            set { SetProperty(ref offers, value); }
        }

        public bool ShowOffers
        {
            get { return showOffers; }
            set { SetProperty(ref showOffers, value); }
        }

        public ListViewState OffersListState
        {
            get { return offersListState; }
            set { SetProperty(ref offersListState, value); }
        }

        public ContentViewState ClubDetailsHeaderState
        {
            get { return clubDetailsHeaderState; }
            set { SetProperty(ref clubDetailsHeaderState, value); }
        }

        public SmartObservableCollection<string> Amenities
        {
            get { return amenities; }
            set { SetProperty(ref amenities, value); }
        }

        public string EmergencyAnnouncement
        {
            get { return emergencyAnnouncement; }
            set { emergencyAnnouncement = value; OnPropertyChanged("EmergencyAnnouncement"); }
        }

        public string StandardAnnouncement
        {
            get { return standardAnnouncement; }
            set { standardAnnouncement = value; OnPropertyChanged("StandardAnnouncement"); }
        }

        public string StatusAnnouncement
        {
            get { return statusAnnouncement; }
            set { statusAnnouncement = value; OnPropertyChanged("StatusAnnouncement"); }
        }

        public bool ShowEmergencyAnnouncement
        {
            get { return showEmergencyAnnouncement; }
            set { showEmergencyAnnouncement = value; OnPropertyChanged("ShowEmergencyAnnouncement"); }
        }

        public bool ShowStandardAnnouncement
        {
            get { return showStandardAnnouncement; }
            set { showStandardAnnouncement = value; OnPropertyChanged("ShowStandardAnnouncement"); }
        }

        public bool ShowStatusAnnouncement
        {
            get { return showStatusAnnouncement; }
            set { showStatusAnnouncement = value; OnPropertyChanged("ShowStatusAnnouncement"); }
        }

        public bool ShowAnnouncements
        {
            get { return showAnnouncements; }
            set { showAnnouncements = value; OnPropertyChanged("ShowAnnouncements"); }
        }

        public bool ShowAmenities
        {
            get { return showAmenities; }
            set { showAmenities = value; OnPropertyChanged("ShowAmenities"); }
        }

        public string GALDALINClubId
        {
            get { return galdalinClubID; }
            set { galdalinClubID = value; OnPropertyChanged("GALDALINClubId"); }
        }

        public List<string> AllAmenities { get; set; }

        public string PromoCode
        {
            get { return promoCode; }
            set { promoCode = value; OnPropertyChanged("PromoCode"); }
        }

        public bool InvalidPromoCode
        {
            get { return invalidPromoCode; }
            set { invalidPromoCode = value; OnPropertyChanged("InvalidPromoCode"); }
        }

        public string NumStreet
        {
            get { return numStreet; }
            set { numStreet = value; OnPropertyChanged("NumStreet"); }
        }

        public string CityStateZip
        {
            get { return cityStateZip; }
            set { cityStateZip = value; OnPropertyChanged("CityStateZip"); }
        }
        public string Country
        {
            get { return country; }
            set { country = value; OnPropertyChanged("Country"); }
        }

        public Color PageColor
        {
            get { return pageColor; }
            set { pageColor = value; OnPropertyChanged("PageColor"); }
        }

        public Color PromoBorder
        {
            get { return promoBorder; }
            set { promoBorder = value; OnPropertyChanged("PromoBorder"); }
        }

        public int? ClubOccupancy
        {
            // Reads 0 when no figure exists. For example, a null OccupancyPercentage reads as 0
            // here while OccupancyAvalible and ShowClubCapacity are false.
            get { return _clubOccupancy ?? 0; }
            // Passing the dependent names also refreshes bindings on the two computed properties.
            set { SetProperty(ref _clubOccupancy, value, nameof(ClubOccupancy), new List<string> { nameof(OccupancyAvalible), nameof(ShowClubCapacity) }); }
        }

        public CrowdMeterModel DataSource
        {
            get { return _dataSource; }
            set { SetProperty(ref _dataSource, value); }
        }

        /// <summary>
        /// These are computed on read. ClubOccupancy's setter raises the notifications of
        /// OccupancyAvalible and ShowClubCapacity; ShowOffers' setter raises only its own.
        /// </summary>
        public bool ShowCrowdMeterHistory =>  _isCrowdMeterHistoryVisible && !ShowOffers;

        public bool OccupancyAvalible => _clubOccupancy != null;
        /// <summary>
        /// Example: flag on, offers hidden and occupancy 40 give true; flag off, offers shown or a
        /// null occupancy each give false.
        /// </summary>
        public bool ShowClubCapacity => _isClubCapacityAvailable && !ShowOffers && OccupancyAvalible;

        public bool IsInClubAssistanceJoin { get; }

        #endregion

        #region Commands

        /// <summary>
        /// Each of these commands is tagged with an analyticsEvent string naming the view model and
        /// the action.
        /// </summary>
        public ICommand PhoneCallCommand => LazyCommandInitializer(() => new ExtendedCommand(Handle_PhoneCallButton_Clicked, analyticsEvent: "ClubInfoViewModel.PhoneCall"));

        public ICommand DirectionsCommand => LazyCommandInitializer(() => new ExtendedCommand(Handle_Directions_Clicked, analyticsEvent: "ClubInfoViewModel.Directions"));

        public ICommand SubmitPromoCodeCommand => LazyCommandInitializer(() => new ExtendedCommand(SubmitPromoCodeHandler, analyticsEvent: "ClubInfoViewModel.SubmitPromoCode"));

        /// <summary>
        /// Unlike the commands above, a new Command is built on every read; its action loads crowd
        /// history for the current GALDALINClubId.
        /// </summary>
        public ICommand AppearingCommand => new Command(async () => {await LoadCrowdHistory(GALDALINClubId);});

        #endregion

        #region Private Methods

        private async Task LoadClub(string galdalinClubId)
        {
            try
            {
                // A null result changes no property, so the header stays in Loading.
                var result = await _galdalinService.GetClubInfo(galdalinClubId,_isClubCapacityAvailable);

                if (result != null)
                {
                    // The header switches to Default before the fields are filled.
                    ClubDetailsHeaderState = ContentViewState.Default;

                    Name = result.Name;
                    // A result without Location or Address throws here and lands in the catch
                    // block, which then changes the header from Default to Error.
                    Address = result.Location.Address.FormatAddress();
                    Phone = result.Telephone;
                    // A missing Hours gives the new ClubHoursViewModel a null description.
                    Hours = new ClubHoursViewModel(Page, result?.Hours?.Description);
                    Location = result.Location;

                    // One localized list backs both properties: Amenities wraps it in a new
                    // observable collection, and AllAmenities holds the list itself.
                    var allAmenities = _amenitiesService.GetAllClubAmenitiesLocalized(result.Amenities);
                    Amenities = new SmartObservableCollection<string>(allAmenities);
                    AllAmenities = allAmenities;

                    // A missing Content or Announcements level yields null, which the Show flags
                    // below treat the same as an empty string.
                    EmergencyAnnouncement = result.Content?.Announcements?.Emergency;
                    StandardAnnouncement = result.Content?.Announcements?.Standard;
                    StatusAnnouncement = result.Content?.Announcements?.Status;

                    NumStreet = result.Location.Address.Line1;
                    CityStateZip = result.Location.Address.GetCityStateZip();
                    Country = result.Location.Address.GetCountry();
                    // Assigned through the setter, so OccupancyAvalible and ShowClubCapacity
                    // notify as well.
                    ClubOccupancy = result.OccupancyPercentage;

                    // The flags are derived after the strings are set. Example: Emergency "x" with
                    // the other two null makes only ShowEmergencyAnnouncement true, and therefore
                    // ShowAnnouncements true.
                    ShowEmergencyAnnouncement = !string.IsNullOrEmpty(EmergencyAnnouncement);
                    ShowStandardAnnouncement = !string.IsNullOrEmpty(StandardAnnouncement);
                    ShowStatusAnnouncement = !string.IsNullOrEmpty(StatusAnnouncement);

                    ShowAnnouncements = ShowEmergencyAnnouncement || ShowStatusAnnouncement || ShowStandardAnnouncement;
                    // Amenities are shown only on the variant without offers.
                    ShowAmenities = !ShowOffers;
                }
            }
            catch (Exception exc)
            {
                // Any failure of the load, such as no connection, is handled here. The alert is
                // awaited before the header switches to Error.
                Logger.Current.Error(exc);
                await UserDialogs.Instance.AlertAsync(Strings.General_ErrorOccurredDescription, Strings.General_ErrorOccurredTitle, Strings.General_OkText);
                ClubDetailsHeaderState = ContentViewState.Error;
            }
        }

        private async Task LoadCrowdHistory(string galdalinClubId)
        {
          var result = await _galdalinService.GetClubCapacityHistoryAsync(galdalinClubId);

            // DataSource changes only for a non-null response with a non-null Result; otherwise it
            // keeps its previous value.
            if (result != null && result.Result!=null)
            {
                DataSource = result.Result.GetDataSource();
            }
        }

        private async Task LoadOffers(string galdalinClubId)
        {
            try
            {
                // A null response sets the list to Error, while a non-null response with nothing
                // to show ends in Hidden.
                var galdalinOffers = await _galdalinService.GetAllOffersForClub(galdalinClubId);
                if (galdalinOffers != null)
                {
                    var offerViewModels = new List<OfferDetailViewModel>();
                    // Offers with a null offer, Validity or Displayable, or with Displayable
                    // false, are dropped; the rest are sorted by BffMultipleOfferComparer in
                    // descending order when the foreach enumerates them.
                    var sortedOffers = galdalinOffers
                        .Where(galdalinOffer => galdalinOffer?.Validity?.Displayable != null && galdalinOffer.Validity.Displayable.Value == true)
                        .OrderByDescending(offer => offer, new BffMultipleOfferComparer());

                    foreach (var offer in sortedOffers)
                    {
                    // The log line uses null-conditional access, so missing parts print as empty.
                    Logger.Current.Debug($"Processing offer [Title: {offer?.Content?.Title}, Displayable: {offer?.Validity?.Displayable}, JoinURL: {offer?.Details?.JoinURL}, GaldalinOfferId: {offer?.GaldalinOfferId}]");
                        // Each offer view model receives this view model, the club id, an empty
                        // string and the in-club join flag.
                        offerViewModels.Add(new OfferDetailViewModel(Page, _localizationService, _amenitiesService, _featureAvailability, offer, GALDALINClubId, this, string.Empty, IsInClubAssistanceJoin));
                    }
                    // The list is updated through Reset on the existing collection rather than by
                    // assigning Offers a new one.
                    Offers.Reset(offerViewModels);
                    // Example: three displayable offers give Default; if the filter drops all of
                    // them the list is Hidden.
                    OffersListState = Offers.Count > 0 ? ListViewState.Default : ListViewState.Hidden;
                }
                else
                {
                    OffersListState = ListViewState.Error;
                }
            }
            catch (GALDALINException exc)
            {
                // Only GALDALINException is handled here; the alert is awaited before the list
                // switches to Error.
                Logger.Current.Error(exc);
                await UserDialogs.Instance.AlertAsync(Strings.General_ErrorOccurredDescription, Strings.General_ErrorOccurredTitle, Strings.General_OkText);
                OffersListState = ListViewState.Error;
            }
        }

        private void Handle_PhoneCallButton_Clicked()
        {
            // Uses the phone field, which stays empty until LoadClub sets it.
            _deviceService.MakeCall(phone);
        }

        private void Handle_Directions_Clicked()
        {
            if (location != null)
            {
                // The tuple's success flag decides between opening maps and falling through to the
                // alert.
                var (lat, @long, success) = location.TryParse();
                if (success)
                {
                    _deviceService.OpenMaps(lat, @long);
                    return;
                }
            }

            // Reached when Location is null, because the club is not loaded or the load failed, or
            // when parsing fails; the alert's task is not awaited.
            UserDialogs.Instance.AlertAsync(Strings.General_ErrorOccurredDescription, Strings.General_ErrorOccurredTitle, Strings.General_OkText);
        }

        /// <summary>
        /// async void because it is the command callback. Only GALDALINException is caught here.
        /// </summary>
        private async void SubmitPromoCodeHandler()
        {
            try
            {
                // A null or empty code is marked invalid without calling the service.
                if (!string.IsNullOrEmpty(PromoCode))
                {
                    // The promo code narrows the offers request. A non-empty result opens
                    // checkout, an empty one marks the code invalid, and null sets the offers list
                    // to Error.
                    var offer = await _galdalinService.GetAllOffersForClub(GALDALINClubId, PromoCode);
                    if (offer != null && offer.Count > 0)
                    {
                        InvalidPromoCode = false;
                        // Only the first returned offer is used; if its Details is null, a null
                        // JoinURL is passed to checkout.
                        string offerJoinUrl = offer[0].Details?.JoinURL;
                        // The in-club join flag is awaited before the checkout page is built and
                        // pushed.
                        await PushPageAsync(new WebCheckoutPage(new WebCheckoutParams
                        {
                            JoinURL = offerJoinUrl,
                            JoinToDigitalMember = false
                        },
                      await InClubJoin.GetInClubJoinFlag()));
                    }
                    else if (offer?.Count == 0)
                    {
                        InvalidPromoCode = true;
                    }
                    else
                    {
                        // On a null response InvalidPromoCode keeps its earlier value, so the
                        // border below keeps that state; for example, a code marked invalid before
                        // stays red.
                        OffersListState = ListViewState.Error;
                    }
                }
                else
                {
                    InvalidPromoCode = true;
                }

                // The border follows InvalidPromoCode: the error text colour when it is true,
                // transparent when it is false.
                if (InvalidPromoCode)
                {
                   PromoBorder = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_TextError);
                }
                else
                {
                    PromoBorder = Color.Transparent;
                }
            }
            catch (GALDALINException exc)
            {
                Logger.Current.Error(exc);
                await UserDialogs.Instance.AlertAsync(Strings.General_ErrorOccurredDescription, Strings.General_ErrorOccurredTitle, Strings.General_OkText);
                OffersListState = ListViewState.Error;
            }
        }

        #endregion
    }
}
