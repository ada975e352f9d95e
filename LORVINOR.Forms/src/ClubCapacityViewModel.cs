/*
 * Loads one club's data, passes it to a ClubCapacityInfoViewModel and shows that club as a single
 * marker on a Mapbox map. The constructor starts LoadClub without waiting for it, so the club data
 * and the map's render callback can arrive in either order. DrawMapMarker is therefore called from
 * both DidFinishRendering and LoadClub, and each call is guarded by the state the other path sets
 * (_isMapReady, _clubData). Load failures set _showError, but the popup only appears once the page
 * has also appeared, which is why ShowErrorIfNeeded is called from both the load paths and
 * OnLoadView.
 */
using System;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Core.Essentials;
using LORVINOR.Forms.Resources;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Naxam.Mapbox;
using Xamarin.Essentials;
using Naxam.Controls.Forms;
using Naxam.Mapbox.Annotations;
using LORVINOR.Forms.CustomControls;

namespace LORVINOR.Forms
{
    public class ClubCapacityViewModel : ViewModelBase
    {
        #region Private Properties

        private bool _isLoading;
        private BffExtendedClub _clubData;
        private MapStyle _currentMapStyle;
        private bool _isMapReady;
        private SmartObservableCollection<SymbolAnnotation> _annotations;
        private IPFX _galdalinServices;
        private IResourceService _resourceService;
        private readonly IEssentialsService _essentialsService;
        private bool _isAppear;
        private bool _showError;
        private IFeatureAvailability _featureAvailability;
        private IUserManager _userManager;

        private const double Latitude = 37.0902;
        private const double Longitude = -95.7129;
        /// <summary>
        /// Starting map centre, kept until DrawMapMarker moves the view to the club's location.
        /// </summary>
        private LatLng _mapPosition = new LatLng(Latitude, Longitude);

        #endregion

        #region Public Properties

        public ClubCapacityInfoViewModel Info { get; }

        public ICommand BackCommand => LazyCommandInitializer(() =>
            new ExtendedCommand(async () => await PopPageAsync(), this));

        /// <summary>
        /// Sets the ready flag before drawing. If the club data has not arrived yet, DrawMapMarker
        /// finds no location and does nothing, and LoadClub draws the marker once the data is in.
        /// </summary>
        public ICommand DidFinishRendering => LazyCommandInitializer(() =>
            new Command(() =>
            {
                _isMapReady = true;
                DrawMapMarker();
            }));

        public ICommand AppearingCommand
        {
            get
            {
                // Unlike the other commands, a new Command is built on every get instead of going
                // through LazyCommandInitializer.
                return new Command(() => { OnLoadView(); });
            }
        }
        #endregion

        #region Constructor

        public ClubCapacityViewModel(ContentPageBase page, IPFX galdalinServices, IResourceService resourceService, IDeviceService deviceService, IEssentialsService essentialsService, IFeatureAvailability featureAvailability, IUserManager userManager, string galdalinClubId) : base(page)
        {
            Title = Strings.Club_Capacity_Text;
            _galdalinServices = galdalinServices;
            _resourceService = resourceService;
            _essentialsService = essentialsService;
            _featureAvailability = featureAvailability;
            _userManager = userManager;
            CurrentMapStyle = App.MapBoxMapStyle;

            Info = new ClubCapacityInfoViewModel(page, deviceService, nameof(ClubCapacityViewModel), galdalinServices, _featureAvailability);
            // The style request is not awaited, so the constructor continues and CurrentMapStyle
            // stays null until the task completes and the continuation assigns its Result.
            if (CurrentMapStyle == null)
            {
                MapBoxService.GetStyle(LORVINOR.Core.Environment.MapboxApiKey, AppConfiguration.Current.Get(x => x.Settings.MapboxStyleUsername), AppConfiguration.Current.Get(x => x.Settings.MapboxStyleID))
                    .ContinueWith(messageResult =>
                    {
                        CurrentMapStyle = messageResult.Result;
                    });
            }

            // LoadClub is async void, so the constructor returns before the club data is loaded.
            LoadClub(galdalinClubId);
        }

        #endregion

        public void OnLoadView()
        {
            _isAppear = true;
            ShowErrorIfNeeded();
        }

        public void ShowErrorIfNeeded()
        {
            // Both flags are required, so a load error raised before the page appears waits for
            // OnLoadView. While _showError stays true, every later appearance shows the popup
            // again.
            if (_showError && _isAppear)
            {
                var popupOptions = new PopupOptionModel
                {
                    Title = Strings.ClubCapacityNotAvailable_Title,
                    SvgResourcePath = ResourcePath.oopsSvg,
                    PrimaryButtonText = Strings.General_OkText,
                    PrimaryCommand = BackCommand,
                    BackgroundIconColor = _resourceService.Get<Color>(ResourceKeys.Global_Colors_TextDark_Primary),
                    IgnoreClickOutside = true
                };
                var popup = new ExtendedConfirmationPopup(Strings.ClubCapacityNotAvailable_Error, popupOptions);
                popup.ShowAsync().DoNotAwait();
            }
        }
        #region Properties

        private bool HasHomeClub
        {
            get
            {
                // True for a member with a non-empty club id, or for a black card guest whatever
                // the membership state.
                return (_userManager.IsMember && !string.IsNullOrEmpty(_userManager?.Membership?.GaldalinClubId)) || _userManager.IsBlackCardGuest;
            }
        }

        private async void LoadClub(string galdalinClubId)
        {
            // Going offline only flags the error. There is no return, so the club request below is
            // still attempted.
            if (!CheckInternetConnection)
            {
                _showError = true;
                ShowErrorIfNeeded();
            }

            IsLoading = true;
            try
            {
                // An empty id loads the home club if the user has one and otherwise the configured
                // default club. A non-empty id, such as one from search, loads that club.
                if (string.IsNullOrEmpty(galdalinClubId))
                {
                    if (HasHomeClub)
                    {
                        // My home club     
                        _clubData = await _galdalinServices.GetHomeClub(true);
                    }
                    else
                    {
                        // Default clubId
                        var defaultGaldalinClubId = AppConfiguration.Current.Get(properties => properties.Settings.CrowdMeterDefaultGaldalinClubId);
                        _clubData = await _galdalinServices.GetClubInfo(defaultGaldalinClubId, true);
                    }
                }
                else
                {
                    // Club from search
                    _clubData = await _galdalinServices.GetClubInfo(galdalinClubId, true);
                }
                // A null result is treated the same as an exception and flags the error.
                if (_clubData != null)
                {
                    Info.LoadData(_clubData);
                    // Draws only if the map has rendered; otherwise DidFinishRendering draws the
                    // marker later.
                    if (_isMapReady)
                    {
                        DrawMapMarker();
                    }
                }
                else
                {
                    _showError = true;
                    ShowErrorIfNeeded();
                }
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
                _showError = true;
                ShowErrorIfNeeded();
            }
            finally
            {
                // Runs on success, null result and exception alike, so the loading state is always
                // cleared.
                IsLoading = false;
            }
        }

        private void DrawMapMarker()
        {
            if (_clubData?.Location != null)
            {
                // TryParse gives a tuple with an isValid flag. An unparsable location leaves no
                // marker and keeps the previous map position.
                var latLng = _clubData.Location.TryParse();
                if (latLng.isValid)
                {
                    var marker = new SymbolAnnotation
                    {
                        Coordinates = new LatLng(latLng.latitude, latLng.longitude),
                        Title = _clubData?.Name,
                        IconImage = "smarker",
                        Id = _clubData.GaldalinClubId
                    };
                    // Moves the centre south of the club by the platform offset, so the marker
                    // sits above the middle of the view. For a club at latitude 40.0 on iOS the
                    // centre is 39.9985.
                    MapPosition = new LatLng(latLng.latitude - MapLocationOffset, latLng.longitude);
                    // Replaces the whole collection with a new one holding just this marker, so
                    // the setter sees a different instance and raises the change.
                    Annotations = new SmartObservableCollection<SymbolAnnotation>
                    {
                        marker
                    };
                }
            }
        }

        public bool CheckInternetConnection => _essentialsService.NetworkAccess == NetworkAccess.Internet;

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value) return;
                SetProperty(ref _isLoading, value);
            }
        }

        public SmartObservableCollection<SymbolAnnotation> Annotations
        {
            get => _annotations;
            set
            {
                if (Equals(_annotations, value)) return;

                SetProperty(ref _annotations, value);
            }
        }

        public LatLng MapPosition
        {
            get => _mapPosition;
            set
            {
                if (_mapPosition != value)
                {
                    SetProperty(ref _mapPosition, value);
                }
            }
        }

        public MapStyle CurrentMapStyle
        {
            get => _currentMapStyle;
            set
            {
                if (Equals(_currentMapStyle, value))
                    return;

                SetProperty(ref _currentMapStyle, value);
            }
        }

        /// <summary>
        /// Exposes the image lookup to the map as a delegate. Every annotation id gets the same
        /// "smarker" pair, which matches the IconImage given to the marker.
        /// </summary>
        public Func<string, Tuple<string, string>> GetImageForAnnotationFunc => GetImageForAnnotation;

        private Tuple<string, string> GetImageForAnnotation(string annotationId)
        {
            return new Tuple<string, string>("smarker", "smarker");
        }

        /// <summary>
        /// Evaluated once when the type is initialised. iOS gets 0.0015 and every other platform
        /// 0.0025, and the field stays writable after that.
        /// </summary>
        public static double MapLocationOffset = Device.RuntimePlatform == "iOS" ? 0.0015 : 0.0025;
        #endregion
    }
}
