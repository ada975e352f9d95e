/*
 * Runs the club chooser screen: a map with club markers plus a club list, loaded around the device
 * location, a geocoded search, or the current map centre. The constructor sets defaults and starts
 * a background permission check that toggles MapVisible. The DidFinishRendering command then calls
 * InitializeAsync. InitializeAsync, FindClubsNearMeHandler and SetAddressAsync all reach
 * GetClubsAsync through InitializeMapAndClubsAsync; it fetches clubs, fills Clubs via
 * PopulateClubs and then centres the map with SetMapPositionAndDistance. Map moves go through
 * DidRegionChange and the throttler to GetClubsAtMapCenter and RepopulateClubs. Marker taps set
 * SelectedClub, whose setter records lastAnnotationSelected so GetImageForAnnotation can return
 * the highlighted marker image.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Diagnostics;
using System.Windows.Input;
using LORVINOR.Forms;
using LORVINOR.Forms.Resources;
using LORVINOR.OSDepend;
using LORVINOR.DTO;
using System.Globalization;
using Xamarin.Essentials;
using LORVINOR.Core;
using LORVINOR.Core.Extensions;
using LORVINOR.Utilities;
using System.Collections.ObjectModel;
using LORVINOR.APIProxy.GALDALIN;
using LORVINOR.Models.DTO;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Naxam.Mapbox.Annotations;
using Naxam.Controls.Forms;
using Naxam.Mapbox;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Built with its page, services, chooser mode and join flag; the mode and join flag are handed
    /// on to every ClubDetailViewModel created from fetched clubs.
    /// </summary>
    public class ChooseAClubViewModel : ViewModelBase
    {
        #region Constants

        /// <summary>
        /// Default coordinates: the constructor seeds TemporaryMapPosition with them, and sets them
        /// as the initial MapPosition on iOS only.
        /// </summary>
        private const double Latitude = 37.0902;
        private const double Longitude = -95.7129;
        #endregion

        #region Properties

        /// <summary>
        /// The field default of 8 is replaced by 3 in the constructor; PopulateClubs sets 8 again
        /// whenever it is asked to reset zoom.
        /// </summary>
        private int zoomLevel = 8;
        public int ZoomLevel
        {
            get => zoomLevel;
            set => SetProperty(ref zoomLevel, value);
        }
        private ClubDetailViewModel selectedClub;
        public ClubDetailViewModel SelectedClub
        {
            get { return selectedClub; }
            set
            {
                // The previous club is cleared first, so as long as selection goes only through
                // this setter, at most one club view model has IsSelected set.
                if(selectedClub != null)
                {
                    this.selectedClub.IsSelected = false;
                }

                if (value != null)
                {
                    // The flag is set before SetProperty raises the change, so anything reacting
                    // to SelectedClub already sees the new club marked.
                    value.IsSelected = true;

                    if (Annotations != null)
                    {
                        // The marker is matched by GaldalinClubId. If none matches, the cast
                        // yields null. lastAnnotationSelected drives which image
                        // GetImageForAnnotation returns. Setting SelectedClub to null leaves it
                        // unchanged.
                        var annotation = (SymbolAnnotation)Annotations.FirstOrDefault(p => p.Id == value.GaldalinClubId);
                        lastAnnotationSelected = annotation;
                    }
                }

                SetProperty(ref selectedClub, value);
            }
        }

        private bool isShowingUser;
        public bool IsShowingUser
        {
            get { return isShowingUser; }
            set { SetProperty(ref isShowingUser, value); }
        }

        private bool zoomSetManually;
        public bool ZoomSetManually
        {
            get { return zoomSetManually; }
            set { SetProperty(ref zoomSetManually, value); }
        }

        /// <summary>
        /// Nothing in this class sets this to true; GetClubsAsync clears it in its finally block
        /// after every load, including early returns and failures.
        /// </summary>
        private bool isWaitingOnFetch;
        public bool IsWaitingOnFetch
        {
            get { return isWaitingOnFetch; }
            set { SetProperty(ref isWaitingOnFetch, value); }
        }

        private string locationInput = string.Empty;
        public string LocationInput
        {
            get { return locationInput; }
            set { SetProperty(ref locationInput, value); }
        }

        private bool mapVisible;

        /// <summary>
        /// Determines if map should be visible or not.
        /// </summary>
        public bool MapVisible
        {
            get { return mapVisible; }
            set
            {
                // Only a false-to-true change schedules the thread-pool task that makes the map
                // accept input again two seconds later; every other assignment just stores the
                // value.
                if (value != mapVisible && value)
                {
                    SetProperty(ref mapVisible, value);
                    var animationTask = Task.Run(async () =>
                    {
                        await Task.Delay(TimeSpan.FromSeconds(2));
                        (Page as ChooseAClubPage).SetMapInputTransparency(false);
                    });
                }
                else // to avoid update flickering
                {
                    SetProperty(ref mapVisible, value);
                }
            }
        }

        private string errorText;

        public string ErrorText
        {
            get { return errorText; }
            set { SetProperty(ref errorText, value); }
        }

        private SmartObservableCollection<LocationListViewModel> locationList = new SmartObservableCollection<LocationListViewModel>();

        public SmartObservableCollection<LocationListViewModel> LocationList
        {
            get { return locationList; }
            set { SetProperty(ref locationList, value); }
        }

        private string selectedLocation = string.Empty;
        public string SelectedLocation
        {
            get { return selectedLocation; }
            set { SetProperty(ref selectedLocation, value); }
        }

        private SmartObservableCollection<Annotation> annotations;
        public SmartObservableCollection<Annotation> Annotations
        {
            get { return annotations; }
            set { SetProperty(ref annotations, value); }
        }

        /// <summary>
        /// Chooses the page title, is passed to each club detail view model, and backs
        /// IsSupportMode, which is true only for ClubSupport.
        /// </summary>
        private ChooseAClubPage.ChooserMode Mode { get; set; }

        public bool IsInClubAssistanceJoin { get; }

        public bool IsSupportMode => Mode == ChooseAClubPage.ChooserMode.ClubSupport;

        /// <summary>
        /// Starts as Loading; GetClubsAsync moves it to Default, Empty or Error, and
        /// RepopulateClubs moves it to Default or Empty.
        /// </summary>
        private ListViewState clubsListState = ListViewState.Loading;

        private MapStyle currentMapStyle;
        public MapStyle CurrentMapStyle
        {
            get { return currentMapStyle; }
            set
            {
                SetProperty(ref currentMapStyle, value);
            }
        }

        /// <summary>
        /// Records the point of the latest club load: the location passed to GetClubsAsync, or
        /// TemporaryMapPosition when RepopulateClubs runs after a map-centre fetch.
        /// </summary>
        private LatLng lastClubPopulatedPosition;
        public LatLng LastClubPopulatedPosition
        {
            get { return lastClubPopulatedPosition; }
            set { SetProperty(ref lastClubPopulatedPosition, value); }
        }

        /// <summary>
        /// Only GetClubsAsync moves this from its default coordinates; SetMapPositionAndDistance
        /// uses it as the seed corner of the bounding box.
        /// </summary>
        public LatLng TemporaryMapPosition { get; set; }

        /// <summary>
        /// Set on iOS by the constructor and on every platform by SetMapPositionAndDistance;
        /// DidRegionChange reads it as the point to fetch clubs around.
        /// </summary>
        private LatLng mapPosition;
        /// <summary>
        /// Center location of the map.
        /// </summary>
        public LatLng MapPosition
        {
            get { return mapPosition; }
            set { SetProperty(ref mapPosition, value); }
        }

        public ListViewState ClubsListState
        {
            get { return clubsListState; }
            set { SetProperty(ref clubsListState, value); }
        }

        private SmartObservableCollection<ClubDetailViewModel> clubs;
        public SmartObservableCollection<ClubDetailViewModel> Clubs
        {
            get { return clubs; }
            set { SetProperty(ref clubs, value); }
        }
        
        /// <summary>
        /// Built lazily through LazyCommandInitializer under its own property name and runs
        /// FindClubsNearMeHandler.
        /// </summary>
        public ICommand FindClubsNearMeCommand
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new ExtendedCommand(
                        FindClubsNearMeHandler,
                        this,
                        nameof(ChooseAClubViewModel) + ".FindClubsNearMe");
                }, nameof(FindClubsNearMeCommand));
            }
        }
        
        /// <summary>
        /// The view invokes this after rendering; once an InitializeAsync run has finished and set
        /// isInitialized, later invocations do nothing.
        /// </summary>
        public ICommand DidFinishRendering
        {
            get
            {
                return LazyCommandInitializer(() =>
                {
                    return new Command(async () =>
                    {
                        Logger.Current.Trace($"Model {nameof(DidFinishRendering)}");
                        if (!isInitialized)
                        {
                            await InitializeAsync();
                        }
                    });
                }, nameof(DidFinishRendering));
            }
        }

        bool isInitialized = false;

        /// <summary>
        /// While true, DidRegionChange does not fetch; InitializeAsync and OnTapMarkerHandler set
        /// it back to false.
        /// </summary>
        private bool isUserDraggingMap = false;
        public bool IsUserDraggingMap
        {
            get { return isUserDraggingMap; }
            set { SetProperty(ref isUserDraggingMap, value); }
        }
        public ICommand DidTapOnMarkerCommand { get; set; }

        public ICommand DidRegionChangeCommand { get; set; }

        /// <summary>
        /// Lets the view ask, for each annotation id, which image name and image id to draw.
        /// </summary>
        public Func<string, Tuple<string, string>> GetImageForAnnotationFunc
        {
            get { return GetImageForAnnotation; }
        }

        #endregion
        #region Private Variables
        /// <summary>
        /// Written by the SelectedClub setter and compared by Id in GetImageForAnnotation; it can
        /// be null when no marker matched the selected club.
        /// </summary>
        SymbolAnnotation lastAnnotationSelected;
        /// <summary>
        /// Fraction of the bounding box's latitude span added to its north edge in
        /// SetMapPositionAndDistance, which moves the computed centre northward.
        /// </summary>
        readonly double latitudeOffsetPercentage = .5;
        readonly IDeviceService _deviceService;
        readonly IPermissionService _permissionService;
        /// <summary>
        /// Created in the constructor in KeepNewest mode; DidRegionChange submits its map-centre
        /// fetches through it.
        /// </summary>
        LORVINOR.Utilities.TaskThrottler populateClubsThrottler;
        /// <summary>
        /// True while a system permission prompt is pending; a call to
        /// GetAppLocationPermissionStatus during that time skips the prompt and shows the settings
        /// popup instead.
        /// </summary>
        bool _isPermissionRequesting = false;
        #endregion

        #region Public Functions

        /// <summary>
        /// Set to true only after FindClubsNearMeHandler has loaded clubs around the device.
        /// </summary>
        public bool ShowingCurrentLocation { get; set; }

        /// <summary>
        /// Commands are bound and collections created before the view can bind to them. The map
        /// style comes from App.MapBoxMapStyle and is fetched only when that is null. The
        /// permission check is started without being awaited, so MapVisible may change after
        /// construction returns.
        /// </summary>
        public ChooseAClubViewModel(ContentPageBase page, IDeviceService deviceService, IPermissionService permissionService, ChooseAClubPage.ChooserMode mode, bool isInClubAssistanceJoin) : base(page)
        {
            _deviceService = deviceService;
            _permissionService = permissionService;
            Mode = mode;
            Clubs = new SmartObservableCollection<ClubDetailViewModel>();
            LocationList = new SmartObservableCollection<LocationListViewModel>();
            // ClubChosen mode gets "Choose a Club"; every other mode gets "Clubs".
            Title = Mode == ChooseAClubPage.ChooserMode.ClubChosen ? "Choose a Club" : "Clubs";
            BindMapCommands();

            Annotations = new SmartObservableCollection<Annotation>();
            CurrentMapStyle = App.MapBoxMapStyle;

            populateClubsThrottler = new LORVINOR.Utilities.TaskThrottler(TaskThrottler.ThrottlingMode.KeepNewest, 1000);

            IsInClubAssistanceJoin = isInClubAssistanceJoin;

            // The continuation assigns the fetched style on whatever thread it runs on; if the
            // fetch faulted, reading Result throws inside the continuation and CurrentMapStyle
            // stays null.
            if (CurrentMapStyle == null)
            {
                MapBoxService.GetStyle(LORVINOR.Core.Environment.MapboxApiKey,
                        AppConfiguration.Current.Get(x => x.Settings.MapboxStyleUsername),
                        AppConfiguration.Current.Get(x => x.Settings.MapboxStyleID))
                    .ContinueWith(messageResult =>
                    {
                        CurrentMapStyle = messageResult.Result; return;
                    });
            }
            ZoomLevel = 3;

            // Other platforms leave MapPosition null until SetMapPositionAndDistance sets it,
            // while TemporaryMapPosition gets the defaults on every platform.
            if (Xamarin.Forms.Device.RuntimePlatform == Device.iOS)
            {
                MapPosition = new LatLng(Latitude, Longitude);
            }

            TemporaryMapPosition = new LatLng(Latitude, Longitude);

            Task.Run(() => CheckLocationPermissions());
        }

        /// <summary>
        /// The map is shown only when location permission is Granted and GPS is on; in every other
        /// combination the map and user dot are hidden so the alternate "near me" view appears.
        /// This only checks the status and never prompts.
        /// </summary>
        private async Task<PermissionStatus> CheckLocationPermissions()
        {
            var locationPermission = await GetLocationPermissionStatusAsync();
            bool isGpsEnabled = DeviceGPSAvailability.IsGPSEnabled();

            if (locationPermission == PermissionStatus.Granted && isGpsEnabled)
            {
                Logger.Current.Debug("Permissions are granted, get user location and load clubs.");
                MapVisible = true;
            }
            else
            {
                Logger.Current.Debug("Permissions are not granted, showing alternate view with 'Show Clubs Near Me' button.");
                MapVisible = false;
                IsShowingUser = false;
            }

            return locationPermission;
        }

        /// <summary>
        /// Permission and GPS are checked again here because the constructor's check runs
        /// independently. isInitialized is set whichever branch ran, so after a run without
        /// permission the command does not retry; FindClubsNearMeHandler is then the way to load
        /// clubs.
        /// </summary>
        private async Task InitializeAsync()
        {
            Logger.Current.Trace("Initialize Async");
            IsUserDraggingMap = false;

            var locationStatus = await GetLocationPermissionStatusAsync();
            bool gpsEnabled = DeviceGPSAvailability.IsGPSEnabled();

            if (locationStatus == PermissionStatus.Granted && gpsEnabled)
            {
                // The location can be null when no fix is available or geolocation throws; with
                // isEmpty false, GetClubsAsync then shows the Error state.
                var location = await GetGeoPlaceFromUserLocation(locationStatus);
                await InitializeMapAndClubsAsync(location, false, false);
            }
            else
            {
                // user does not have location permissions, resetting world view
                if (Clubs?.Any() == true)
                {
                    Clubs.Reset(Clubs.Clone());
                }
            }

            isInitialized = true;
        }

        /// <summary>
        /// A device-location load clears LocationInput and shows the user dot. A search keeps the
        /// text, because GetClubsAsync sends LocationInput as the query only when isFromSearch is
        /// true.
        /// </summary>
        private Task InitializeMapAndClubsAsync(ILocation location, bool isFromSearch, bool isEmpty = false)
        {
            Logger.Current.Debug($"Initializing map and clubs [FromSearch: {isFromSearch}]");
            IsShowingUser = !isFromSearch;

            if (!isFromSearch)
            {
                LocationInput = string.Empty;
            }

            return GetClubsAsync(location, isFromSearch, isEmpty);
        }

        /// <summary>
        /// Runs on the main thread: it stores the text, geocodes it and loads clubs around the
        /// first match. If the geocoder returns an empty list, locationPosition is null and isEmpty
        /// is true, so GetClubsAsync shows Empty rather than Error. MapVisible is set to true
        /// afterwards on both the error and the success path.
        /// </summary>
        public void SetAddressAsync(string newLocation)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                LocationInput = newLocation;

                var locations = await Geocoder.Geocode(LocationInput);

                if (locations == null)
                {
                    Logger.Current.Debug("Argument locations is null");
                    ErrorText = Strings.General_ErrorOccurredDescription;
                    ClubsListState = ListViewState.Error;
                }
                else
                {
                    var locationPosition = locations.FirstOrDefault();
                    await InitializeMapAndClubsAsync(locationPosition, true, !locations.AsNotNull().Any());
                }

                MapVisible = true;
            });
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Runs only with internet access and while the user is not dragging. The throttled
        /// delegate reads MapPosition when it executes, not when the request is made, so the newest
        /// centre is used.
        /// </summary>
        private void DidRegionChange()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet && !IsUserDraggingMap)
            { 
                populateClubsThrottler.RequestExecution((cancellation) =>
                {
                    return GetClubsAtMapCenter(MapPosition);
                }, true);
            }
        }

        /// <summary>
        /// The first value is the platform image name (no extension on Android, ".png" elsewhere)
        /// and the second is the image id. Only the id equal to lastAnnotationSelected.Id gets
        /// "smarker"; for example, if club "42" is selected, annotation "42" gets smarker and all
        /// others get marker.
        /// </summary>
        private Tuple<string, string> GetImageForAnnotation(string annotationId)
        {
            if (lastAnnotationSelected != null && !string.IsNullOrEmpty(annotationId) && annotationId.Equals(lastAnnotationSelected.Id))
            {
                return new Tuple<string, string>(Xamarin.Forms.Device.RuntimePlatform == Device.Android ? "smarker" : "smarker.png", "smarker");
            }

            return new Tuple<string, string>(Xamarin.Forms.Device.RuntimePlatform == Device.Android ? "marker" : "marker.png", "marker");
        }

        /// <summary>
        /// GPS state is read before any permission prompt. The cases after the prompt are: granted
        /// with GPS off opens the device location settings without loading; granted with GPS on
        /// shows the map and loads clubs around the device; not granted does nothing more here,
        /// because GetAppLocationPermissionStatus has already shown its popup.
        /// </summary>
        internal async Task FindClubsNearMeHandler()
        {
            var locationPermissionStatus = await GetLocationPermissionStatusAsync();
            bool gpsEnabled = DeviceGPSAvailability.IsGPSEnabled();
           
            if(locationPermissionStatus != PermissionStatus.Granted) locationPermissionStatus = await GetAppLocationPermissionStatus(locationPermissionStatus);

            if (!gpsEnabled && locationPermissionStatus == PermissionStatus.Granted)
            {
                DeviceGPSAvailability.DeviceLocationSettings();
            }
            else if (locationPermissionStatus == PermissionStatus.Granted && gpsEnabled)
            {
                MapVisible = true;
                var location = await GetGeoPlaceFromUserLocation(locationPermissionStatus);

                await InitializeMapAndClubsAsync(location, false, false);
                ShowingCurrentLocation = true;
            }
        }

        /// <summary>
        /// iOS prompts only from Unknown, and Android prompts from any status other than Granted.
        /// Other platforms, iOS after a decision, and calls made while a prompt is pending show the
        /// settings popup. A prompt that ends in Denied also shows the popup. The result is the
        /// prompt's outcome, or the status passed in when no prompt ran.
        /// </summary>
        public async Task<PermissionStatus> GetAppLocationPermissionStatus(PermissionStatus permissionStatus)
        {
            bool shouldRequestPermission = false;

            if (Xamarin.Forms.Device.RuntimePlatform.Equals(Device.iOS))
            {
                shouldRequestPermission = permissionStatus == PermissionStatus.Unknown;
            }

            else if (Xamarin.Forms.Device.RuntimePlatform.Equals(Device.Android))
            {
                shouldRequestPermission = permissionStatus != PermissionStatus.Granted;
            }

            if (shouldRequestPermission && !_isPermissionRequesting)
            {
                _isPermissionRequesting = true;

                permissionStatus = await Xamarin.Essentials.Permissions.RequestAsync<Permissions.LocationWhenInUse>();

                if (permissionStatus == PermissionStatus.Denied)
                {
                    Logger.Current.Debug("Location permissions denied.");
                    _permissionService.ShowSettingsRedirectPopup(Strings.General_LocationPermissionsTitle,
                        Strings.General_LocationPermissionsDescription);
                }
                _isPermissionRequesting = false;
            }
            else
            {
                _permissionService.ShowSettingsRedirectPopup(Strings.General_LocationPermissionsTitle,
                    Strings.General_LocationPermissionsDescription);
            }

            return permissionStatus;
        }

        private void UpdateClubsListStateForPendingSearch()
        {
            ClubsListState = ListViewState.Loading;
        }

        /// <summary>
        /// Anything that is not a SymbolAnnotation is ignored. The club is found by matching
        /// GaldalinClubId to the marker Id, and a tap with no matching club leaves the current
        /// selection unchanged.
        /// </summary>
        private Task OnTapMarkerHandler(object annotation)
        {
            var markerAnnotation = annotation as SymbolAnnotation;
            if (markerAnnotation != null)
            {
                //This has been set in the model for convenience
                //This will decide change between iOS and Android
                //To determine locations. Android does not directly
                //say it is coming from a search.
                IsUserDraggingMap = false;

                var selectedClub = Clubs.FirstOrDefault(c => c.GaldalinClubId == markerAnnotation.Id);
                if (selectedClub != null)
                {
                    SelectedClub = selectedClub;
                }
            }
            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Blocks on the fetch through Result on the throttler's thread, and reports success or
        /// failure as the task's bool result instead of throwing. Failures are sent to analytics
        /// and leave Clubs unchanged.
        /// </summary>
        private Task<bool> GetClubsAtMapCenter(LatLng mapCenter)
        {
            var getClubsTask = new TaskCompletionSource<bool>();

            try
            {
                // Coordinates are formatted with the invariant culture, so 37.0902 is sent as
                // "37.0902" even in locales that write a decimal comma.
                var galdalinBasicClubs = GALDALINServices.GetClubs(mapCenter.Lat.ToString(CultureInfo.InvariantCulture), mapCenter.Long.ToString(CultureInfo.InvariantCulture), null).Result;
                RepopulateClubs(galdalinBasicClubs, false);

                // Results now follow the map centre, not the searched place, so the search text is
                // cleared.
                if (!string.IsNullOrEmpty(LocationInput))
                {
                    LocationInput = string.Empty;
                }

                getClubsTask.SetResult(true);
            }
            catch (Exception exception)
            {
                getClubsTask.SetResult(false);
                Analytics.Current.TrackException(exception);
            }

            return getClubsTask.Task;
        }

       private async Task<PermissionStatus> GetLocationPermissionStatusAsync()
        {
            Logger.Current.Debug("Getting location permission status.");
            // Only reads the current status; prompting happens in GetAppLocationPermissionStatus.
            return await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.LocationWhenInUse>();
        }

        /// <summary>
        /// Without Granted, null is returned without touching geolocation. Otherwise the cached
        /// last-known fix is preferred; if there is none, a fresh fix is requested at medium
        /// accuracy with a 20-second timeout. Every exception, and a null fix, ends in null.
        /// </summary>
        private async Task<ILocation> GetGeoPlaceFromUserLocation(PermissionStatus status)
        {
            Logger.Current.Debug("Getting location details");

            if (status == PermissionStatus.Granted)
            {
                Logger.Current.Debug("Location details granted, getting position.");

                try
                {
                    var lastKnownLocation = await Geolocation.GetLastKnownLocationAsync();

                    if(lastKnownLocation != null)
                    {
                        Logger.Current.Debug("Using last known location");
                        Logger.Current.Debug("Last known location Lat:" + lastKnownLocation.Latitude + ", Long: " + lastKnownLocation.Longitude);
                        return new SimpleLocation(lastKnownLocation.Latitude, lastKnownLocation.Longitude);
                    }

                    Logger.Current.Debug("Getting position");

                    var location = await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(20)));

                    if (location != null)
                    {
                        return new SimpleLocation(location.Latitude, location.Longitude);
                    }
                }
                catch (FeatureNotSupportedException)
                {
                    Logger.Current.Debug("Geolocation is not supported");
                }
                catch (FeatureNotEnabledException)
                {
                    Logger.Current.Debug("Geolocation is not enabled");
                }
                catch (PermissionException)
                {
                    Logger.Current.Debug("Geolocation permission exception");
                }
                catch (Exception exception)
                {
                    Logger.Current.Error(exception, "Exception occurred while trying to retrieve user's location:");
                }

                return null;
            }

            Logger.Current.Debug("Location permission NOT granted, returning null.");
            return null;

        }
        #endregion



        /// <summary>
        /// Sets Loading first, then either returns early or fetches clubs, fills the list and
        /// centres the map. Any exception during the fetch or the fill switches to the Error state
        /// with the general error text.
        /// </summary>
        private async Task GetClubsAsync(ILocation location, bool isFromSearch, bool isEmpty = false)
        {
            var galdalinBasicClubs = new ObservableCollection<BffBaseClub>();
            UpdateClubsListStateForPendingSearch();

            try
            {
                // A device-location load with GPS off returns without fetching, and ClubsListState
                // stays Loading; a search carries on regardless of GPS.
                if (!DeviceGPSAvailability.IsGPSEnabled() && !isFromSearch)
                {
                    return;
                }

                // A null location is an error unless the caller marked the result as empty (a
                // geocode with no matches), in which case the list shows Empty.
                if (location == null && !isEmpty)
                {
                    Logger.Current.Debug("Argument location is null");
                    ErrorText = Strings.General_ErrorOccurredDescription;
                    ClubsListState = ListViewState.Error;
                    return;
                }
                
                if(location == null)
                {
                    ClubsListState = ListViewState.Empty;
                    return;
                }

                // Both positions take the fetch point, which later serves as the bounding-box seed
                // and as the point RepopulateClubs records.
                LastClubPopulatedPosition = TemporaryMapPosition = new LatLng(location.LatitudeDegrees, location.LongitudeDegrees);
                Logger.Current.Debug(string.Format("Updating TemporaryMapPosition Lat: {0} , Long: {1}", TemporaryMapPosition.Lat, TemporaryMapPosition.Long));

                // A search sends LocationInput as the third argument; a device-location load sends
                // null.
                galdalinBasicClubs = await GALDALINServices.GetClubs(location.LatitudeDegrees.ToString(CultureInfo.InvariantCulture),
                    location.LongitudeDegrees.ToString(CultureInfo.InvariantCulture),
                    isFromSearch ? LocationInput : null);
                
                // PopulateClubs finishes synchronously, so Clubs already holds the new clubs when
                // SetMapPositionAndDistance reads them.
                PopulateClubs(galdalinBasicClubs, true);
                
                // The map is centred after Clubs is replaced, so for a search and a device-location
                // load alike the bounds come from the newly returned clubs.
                SetMapPositionAndDistance(TemporaryMapPosition);
                
                // Decided from the refilled Clubs: zero clubs gives Empty, any clubs give Default.
                ClubsListState = Clubs.Count > 0 ? ListViewState.Default : ListViewState.Empty;

            }
            catch (Exception exception)
            {

                Logger.Current.Error(exception);
                ErrorText = Strings.General_ErrorOccurredDescription;
                ClubsListState = ListViewState.Error;
            }
            finally
            {
                IsWaitingOnFetch = false;
            }
        }
        
        /// <summary>
        /// Replaces Clubs on the calling thread, unlike RepopulateClubs, which defers the reset to
        /// the main thread. With setZoom, it clears ZoomSetManually and sets zoom 8.
        /// </summary>
        private Task PopulateClubs(ObservableCollection<BffBaseClub> galdalinBasicClubs, bool setZoom)
        {
            var clubsToAdd = galdalinBasicClubs.Select(galdalinBasicClub =>
            {
                return new ClubDetailViewModel(Page, _deviceService, galdalinBasicClub, Mode, IsInClubAssistanceJoin);
            }).ToList();

            Clubs.Reset(clubsToAdd);

            if (setZoom)
            {
                ZoomSetManually = false;
                ZoomLevel = 8; // arbitrary number, need to set so zoom adjusts
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds the view models on the calling thread and queues the list reset and state change
        /// on the main thread. An empty result clears the list and shows Empty.
        /// LastClubPopulatedPosition is updated right away, before the queued reset runs, and takes
        /// TemporaryMapPosition rather than the fetched centre.
        /// </summary>
        private void RepopulateClubs(ObservableCollection<BffBaseClub> galdalinBasicClubs, bool setZoom)
        {
            if (galdalinBasicClubs.Count == 0)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Clubs.Reset(new List<ClubDetailViewModel>());
                    ClubsListState = ListViewState.Empty;
                });
            }
            else
            {
                var clubsToAdd = galdalinBasicClubs.Select(galdalinBasicClub =>
                {
                    return new ClubDetailViewModel(Page, _deviceService, galdalinBasicClub, Mode, IsInClubAssistanceJoin);
                }).ToList();

                Device.BeginInvokeOnMainThread(() =>
                {
                    Clubs.Reset(clubsToAdd);
                    ClubsListState = ListViewState.Default;
                });
            }
            LastClubPopulatedPosition = TemporaryMapPosition;
        }
        /// <summary>
        /// Called by the constructor; calling it again replaces both commands, so the view must
        /// rebind to the new instances.
        /// </summary>
        public void BindMapCommands()
        {
            DidTapOnMarkerCommand = new Command<object>(async (object markerId) =>
            {
                await OnTapMarkerHandler(markerId);
            });

            DidRegionChangeCommand = new Command(() =>
            {
                DidRegionChange();
            });
        }

        /// <summary>
        /// Builds a box from the seed point and every club, adds half the latitude span to the
        /// north edge, and centres the map on the box midpoint. Example: seed (40, -80) with clubs
        /// at (41, -80) and (39, -80) gives min 39 and max 41; max becomes 41 + 2 × 0.5 = 42, and
        /// the centre is (40.5, -80). With no clubs, the box collapses to the seed itself.
        /// </summary>
        private void SetMapPositionAndDistance(LatLng mapPosition)
        {
            double maxLat = mapPosition.Lat, minLat = mapPosition.Lat, maxLon = mapPosition.Long, minLon = mapPosition.Long;
            foreach (var club in Clubs)
            {
                var clubPosition = new LatLng(club.Latitude, club.Longitude);

                // else-if is enough because max never falls below min: both start at the seed, so
                // a value above max cannot also be below min.
                if (clubPosition.Lat > maxLat)
                    maxLat = clubPosition.Lat;
                else if (clubPosition.Lat < minLat)
                    minLat = clubPosition.Lat;

                if (clubPosition.Long > maxLon)
                    maxLon = clubPosition.Long;
                else if (clubPosition.Long < minLon)
                    minLon = clubPosition.Long;

            }

            // Only latitude is widened; longitude keeps its exact span.
            maxLat = maxLat + (maxLat - minLat) * latitudeOffsetPercentage;
            MapPosition = GetMidPoint(minLat, maxLat, minLon, maxLon);
            Logger.Current.Debug("Map position set to midpoint. Lat: " + MapPosition.Lat + ", Long: " + MapPosition.Long);
        }

        /// <summary>
        /// Great-circle midpoint on a sphere between (lat1, lon1) and (lat2, lon2), with inputs and
        /// output in degrees. Note the argument order (lat1, lat2, lon1, lon2), which
        /// SetMapPositionAndDistance fills as min and max pairs.
        /// </summary>
        public LatLng GetMidPoint(double lat1, double lat2, double lon1, double lon2)
        {
            lat1 = GeocodeCalc.ToRadian(lat1);
            lat2 = GeocodeCalc.ToRadian(lat2);
            lon1 = GeocodeCalc.ToRadian(lon1);
            lon2 = GeocodeCalc.ToRadian(lon2);
            double Bx = Math.Cos(lat2) * Math.Cos(lon2 - lon1);
            double By = Math.Cos(lat2) * Math.Sin(lon2 - lon1);
            double lat3 = Math.Atan2(Math.Sin(lat1) + Math.Sin(lat2), Math.Sqrt((Math.Cos(lat1) + Bx) * (Math.Cos(lat1) + Bx) + By * By));
            double lon3 = lon1 + Math.Atan2(By, Math.Cos(lat1) + Bx);
            return new LatLng(GeocodeCalc.ToDegrees(lat3), GeocodeCalc.ToDegrees(lon3));
        }

    }
}
