/*
 * Holds the display state for one club's details panel. LoadData copies name, address, phone,
 * hours and occupancy from a BffExtendedClub into bindable properties, then starts a capacity
 * history request through the IPFX service, whose result later fills CrowdMeterSource. The club id
 * stored by LoadData is shared by that request and by OpenClubInfo, so LoadData must run before
 * the details command opens the right club. The commands open the club info page or the club
 * chooser, or dial the stored phone through the device service; each is tagged with the analytics
 * name given to the constructor.
 */
using System;
using System.Windows.Input;
using LORVINOR.OSDepend;
using Xamarin.Forms;
using LORVINOR.Utilities;
using LORVINOR.Core;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System.ComponentModel;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms
{
    public class ClubCapacityInfoViewModel : ViewModelBase
    {
        #region Fields
        readonly IDeviceService _deviceService;
        /// <summary>
        /// Prefix for each command's analytics name; for example, a prefix "Home" gives
        /// "Home.ClubDetailsCommand".
        /// </summary>
        readonly string _analyticViewModelName;
        /// <summary>
        /// Set only by LoadData, then read by the capacity history request and by OpenClubInfo.
        /// </summary>
        string _clubId;
        string _clubAddress;
        string _clubPhone;
        string _clubOpenHours;
        /// <summary>
        /// Null means the club data carried no occupancy figure; OccupancyAvalible tests this
        /// field, not the property getter.
        /// </summary>
        int? _clubOccupancy;
        string _clubName;

        readonly IPFX _galdalinService;
        CrowdMeterModel _crowdMeterSource;
        readonly bool _isCrowdMeterVisible;
        #endregion

        #region Properties

        public bool ShowCrowdMeter => _isCrowdMeterVisible;

        public string ClubName
        {
            get { return _clubName; }
            set
            {
                if (string.Equals(_clubName, value))
                    return;

                SetProperty(ref _clubName, value);
            }
        }

        public bool OccupancyAvalible => _clubOccupancy != null;

        public string ClubAddress
        {
            get { return _clubAddress; }
            set
            {
                if (string.Equals(_clubAddress, value))
                    return;

                SetProperty(ref _clubAddress, value);
            }
        }

        public string ClubPhone
        {
            get { return _clubPhone; }
            set
            {
                if (string.Equals(_clubPhone, value))
                    return;

                SetProperty(ref _clubPhone, value);

                // The phone command reads ClubPhone only when it runs, so this notification just
                // makes bindings re-read the command when the number changes.
                OnPropertyChanged(nameof(PhoneCallCommand));
            }
        }

        public string ClubOpenHours
        {
            get { return _clubOpenHours; }
            set
            {
                if (string.Equals(_clubOpenHours, value))
                    return;

                SetProperty(ref _clubOpenHours, value);
            }
        }

        public int? ClubOccupancy
        {
            get
            {
                // A missing figure reads as 0 rather than null, so bindings always get a number;
                // OccupancyAvalible tells a real 0 from no data.
                return _clubOccupancy ?? default(int);
            }
            set
            {
                if (_clubOccupancy == value)
                    return;

                SetProperty(ref _clubOccupancy, value);

                // OccupancyAvalible is derived from this field, so it is announced with it; for
                // example, going from null to 45 flips it from false to true.
                OnPropertyChanged(nameof(OccupancyAvalible));
            }
        }

        public CrowdMeterModel CrowdMeterSource
        {
            get { return _crowdMeterSource; }
            set
            {
                if (Equals(_crowdMeterSource, value))
                    return;

                // Assigned directly with a plain change notification; the Equals check above stops
                // a repeat notification when the same model is set again.
                _crowdMeterSource = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region  Command

        public ICommand ClubDetailsCommand => LazyCommandInitializer(() => new ExtendedCommand(() => OpenClubInfo(), this, _analyticViewModelName + ".ClubDetailsCommand"));

        public ICommand FindAClubCommand => LazyCommandInitializer(() => new ExtendedCommand(() => FindAClub(), this, _analyticViewModelName + ".FindAClubCommand"));

        public ICommand PhoneCallCommand => LazyCommandInitializer(() => new ExtendedCommand(() => _deviceService.MakeCall(ClubPhone), this, _analyticViewModelName + ".PhoneCallCommand"));
        #endregion

        #region Public Accessors
        public string ClubCapacityText
        {
            get
            {
                return Strings.Club_Capacity_Text + ":";
            }
        }

        public string ClubHours
        {
            get
            {
                return Strings.Club_Hours;
            }
        }

        public string ClubDetails
        {
            get
            {
                return Strings.Club_Details;
            }
        }
        #endregion

        #region Constructor

        public ClubCapacityInfoViewModel(ContentPageBase pageBase,
                                         IDeviceService deviceService,
                                         string analyticViewModelName,
                                         IPFX galdalinService,
                                         IFeatureAvailability featureAvailability) : base(pageBase)
        {
            _deviceService = deviceService;
            _analyticViewModelName = analyticViewModelName;
            _galdalinService = galdalinService;
            // The feature flag is read once here, so ShowCrowdMeter keeps this value for the life
            // of the view model.
            _isCrowdMeterVisible = featureAvailability.ShowCrowdMeter.IsAvailable;
        }
        #endregion

        #region Public Methods

        public void LoadData(BffExtendedClub clubData)
        {
            _clubId = clubData.GaldalinClubId;
            ClubName = clubData.Name;
            // Null-conditional access makes a club with no location give null address text instead
            // of throwing.
            ClubAddress = clubData.Location?.Address.FormatAddress();
            ClubPhone = clubData.Telephone;
            // The "<br />\r\n" form is replaced first so it becomes a single newline; for example,
            // "Mon<br />\r\nTue" becomes "Mon\nTue", and a bare "<br />" also becomes "\n".
            ClubOpenHours = clubData.Hours?.Description?.Replace("<br />\r\n", "\n")?.Replace("<br />", "\n");
            ClubOccupancy = clubData.OccupancyPercentage;

            // The returned task is not awaited, so LoadData returns before the history arrives and
            // CrowdMeterSource updates later.
            LoadCrowdHistory(_clubId);
        }

        async Task LoadCrowdHistory(string galdalinClubId)
        {
            var response = await _galdalinService.GetClubCapacityHistoryAsync(galdalinClubId);

            // A null response or result leaves the previous CrowdMeterSource in place.
            if (response != null && response.Result != null)
            {
                CrowdMeterSource = response.Result.GetDataSource();
            }

            return;
        }

        public async Task OpenClubInfo()
        {
            // Opens the page for the club id stored by LoadData, titled with the localized club
            // details string.
            await PushPageAsync(new ClubInfoPage(_clubId, false, true) { Title = LORVINOR.Forms.Resources.Strings.Club_Details }, true);
        }

        public async Task FindAClub()
        {
            await base.PushPageAsync(new ChooseAClubPage(ChooseAClubPage.ChooserMode.MemberViewClubs, false), true);
        }

        #endregion
    }
}
