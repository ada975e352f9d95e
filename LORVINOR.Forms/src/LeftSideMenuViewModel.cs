/*
 * View model for the slide-out side menu: it builds the grouped, expandable menu and a short icon
 * strip, shows the member's name, initials and photo, lets the name be edited in place, and turns
 * each tapped item into navigation, a browser link, a deep link or logout. The constructor builds
 * a first menu from whatever state is at hand, then BeforeAppear fetches profile, activity,
 * upgrade, photo and inbox data and patches the affected groups in place. Profile and inbox events
 * are subscribed in OnAppearing and removed in OnDisappearing. Every tap goes through
 * HandleMenuEvent, which blocks taps that come too close together before dispatching on the item's
 * LinkAction.
 */
using LORVINOR.Forms.Resources;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Utilities;
using LORVINOR.OSDepend;
using LORVINOR.OSDepend.Salesforce;
using LORVINOR.Core.Essentials;
using Xamarin.Forms;
using Acr.UserDialogs;
using LORVINOR.Forms.BillingInfo;
using LORVINOR.Forms.Messages;
using LORVINOR.Forms.CheckInHistory;
using LORVINOR.Forms.Scanner;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System.Linq;
using LORVINOR.Forms.DigitalMembership;
using LORVINOR.Forms.BlackCard;
using LORVINOR.Models;
using LORVINOR.Forms.Upgrade;
using UpgradeEligibilityResponse = LORVINOR.Models.UpgradeEligibilityResponse;
using LORVINOR.Core.AppInbox;

namespace LORVINOR.Forms
{
    public class LeftSideMenuViewModel : ViewModelBase
    {
        /// <summary>
        /// Kept alongside the base page so the logout confirmation can be shown with DisplayAlert
        /// on this page.
        /// </summary>
        private LeftSideMenu _leftSideMenuPage;
        private ImageSource _profileImage;
        /// <summary>
        /// True once a profile lookup returned a profile; decides which items the Profile group
        /// gets.
        /// </summary>
        private bool _hasProfile;
        /// <summary>
        /// Written only through HandleUpgradeEligibilityResponse, together with UpgradeOffer.
        /// </summary>
        private bool _canUpgrade;
        private string _profileName;
        private readonly IAppInboxService _appInboxService;
        private readonly IPFX _galdalinServices;
        private readonly IFeatureAvailability _featureAvailability;
        private readonly IUserManager _userManager;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IEssentialsService _essentialsService;
        private readonly IAppBadgeService _appBadgeService;
        private readonly IDeepLinkService _deepLinkService;
        private readonly IDeviceService _deviceService;
        private readonly IMembershipUpgradeHandler _membershipUpgradeHandler;
        private readonly IHeaderManageable _headerManageableHttpClient;
        private readonly IWatchService _watchService;
        private readonly IPermissionService _permissionService;
        private bool _hasImage;
        /// <summary>
        /// True when the activity history lookup returned at least one item; gates the Activity
        /// History entry.
        /// </summary>
        private bool _hasActivityItems;
        /// <summary>
        /// Last saved given name: the starting value when editing begins and the value restored
        /// when a save fails.
        /// </summary>
        private string _defaultGivenName;
        /// <summary>
        /// Last saved family name, used the same way as _defaultGivenName.
        /// </summary>
        private string _defaultFamilyName;
        private string _givenName;
        private string _familyName;
        private bool _isSavingName;
        /// <summary>
        /// Upper-case initials of the given and family names, such as "AL", bound for display.
        /// </summary>
        private string _customProfileImage;
        /// <summary>
        /// While true the name editor is open and PreviewModeEnabled reads false.
        /// </summary>
        private bool _isEditNameMode;
        private bool _isSetUpProfileVisible;

        public bool HasProfile { get { return _hasProfile; } set { SetProperty(ref _hasProfile, value); } }
        public ICommand DismissTapped => LazyCommandInitializer(() => new ExtendedCommand(DismissMenu, this));
        public ICommand VersionTappedCommand => LazyCommandInitializer(() => new ExtendedCommand(SendLogsToAnalytics, this));
        public ICommand ClickedCommand => LazyCommandInitializer(() => new ExtendedCommand<object>(OnMenuItemClicked, this));
        public ICommand ExpandSubMenuCommand => LazyCommandInitializer(() => new ExtendedCommand<object>(ExpandSubMenu, this));
        public ICommand LogoutTapped => LazyCommandInitializer(() => new ExtendedCommand(Logout, this));
        public ICommand SetUpProfileCommand => LazyCommandInitializer(() => new ExtendedCommand(EditProfile, this, false));
        public ICommand StartEditProfileName => LazyCommandInitializer(() => new ExtendedCommand(StartEditName, this, false, true, false));
        public ICommand SaveProfileName => LazyCommandInitializer(() => new ExtendedCommand(SaveProfileNameHandler, this));
        /// <summary>
        /// Unlike the commands around it, this one is not built through LazyCommandInitializer, so
        /// each read of the property returns a new Command.
        /// </summary>
        public Command BeforeAppearingCommand => new Command(async () => await BeforeAppear());
        public ICommand SwitchPreviewModeCommand => LazyCommandInitializer(() => new ExtendedCommand(SwitchPreviewMode, this));

        /// <summary>
        /// The expandable groups; replaced as a whole by RefreshMenuItems and patched per group by
        /// UpdateProfileItems and UpdateMyAccountItems.
        /// </summary>
        public SmartObservableCollection<GroupedMenuItemViewModel> MenuItems { get; set; }
        /// <summary>
        /// The compact icon strip; filled only once, by SetMenuItemsMini, and holds the Inbox item
        /// that carries the unread count.
        /// </summary>
        public SmartObservableCollection<MenuItemViewModel> ItemsMini { get; set; }
        /// <summary>
        /// Has no setter; ReloadProfileImage writes the field and raises the change itself.
        /// </summary>
        public ImageSource ProfileImage => _profileImage;

        public bool HasImage { get { return _hasImage; } set { SetProperty(ref _hasImage, value); } }
        public bool HasActivityItems { get { return _hasActivityItems; } set { SetProperty(ref _hasActivityItems, value); } }
        public string AppVersion
        {
            get { return _appVersion; }
            set
            {
                SetProperty(ref _appVersion, value);
            }
        }

        public string Copyright
        {
            get { return _copyright; }
            set
            {
                SetProperty(ref _copyright, value);
            }
        }

        public bool CanUpgrade
        {
            get { return _canUpgrade; }
            set { SetProperty(ref _canUpgrade, value); }
        }

        /// <summary>
        /// A plain property that raises no change notification; its value is read when the My
        /// Account group is rebuilt and when the Upgrade item is tapped.
        /// </summary>
        public string UpgradeOffer { get; set; }

        public string ProfileName { get { return _profileName; } set { SetProperty(ref _profileName, value); } }
        public string GivenName { get { return _givenName; } set { SetProperty(ref _givenName, value); } }
        public string FamilyName { get { return _familyName; } set { SetProperty(ref _familyName, value); } }
        public bool IsSavingName { get { return _isSavingName; } set { SetProperty(ref _isSavingName, value); } }
        public string CustomProfileImage { get { return _customProfileImage; } set { SetProperty(ref _customProfileImage, value); } }
        /// <summary>
        /// Raises PreviewModeEnabled as well, because that property depends on this flag.
        /// </summary>
        public bool IsEditNameMode
        {
            get { return _isEditNameMode; }
            set
            {
                SetProperty(ref _isEditNameMode, value);
                OnPropertyChanged(nameof(PreviewModeEnabled));
            }
        }
        /// <summary>
        /// True when the profile is missing or lacks any of fitness experience, goal, height or
        /// weight, as decided by ValidateProfileFlow.
        /// </summary>
        public bool IsSetUpProfileVisible { get { return _isSetUpProfileVisible; } set { SetProperty(ref _isSetUpProfileVisible, value); } }

        /// <summary>
        /// Lowered to 0.5 while the menu closes and put back to 1 by DismissMenu shortly
        /// afterwards.
        /// </summary>
        public double Opacity
        {
            get { return _opacity; }
            set { SetProperty(ref _opacity, value); }
        }

        /// <summary>
        /// Guards the building of the Profile group in RefreshMenuItems.
        /// </summary>
        object _profileLock = new object();
        /// <summary>
        /// Serializes both writes of the upgrade answer in RefreshUpgradeAvailability.
        /// </summary>
        object _upgradeLock = new object();

        private string _appVersion = string.Empty;
        private string _copyright = string.Empty;
        private double _opacity = 1;

        /// <summary>
        /// True only when the membership has a non-empty AbcBarcode; a missing user manager or
        /// membership gives false.
        /// </summary>
        public bool IsLinkedWithAbcMembership => !string.IsNullOrEmpty(_userManager?.Membership?.AbcBarcode);

        /// <summary>
        /// Combines the shared static flag on TransparentNavigationPage with the edit state, so the
        /// preview indicator is hidden while a name is being edited.
        /// </summary>
        public bool PreviewModeEnabled
        {
            get
            {
                return TransparentNavigationPage.PreviewModeEnabled  && !IsEditNameMode;
            }
        }

        /// <summary>
        /// Toggles preview mode when the feature is available; otherwise it does nothing at all.
        /// </summary>
        private void SwitchPreviewMode()
        {
            try
            {
                if (!_featureAvailability.PreviewMode.IsAvailable)
                {
                    return;
                }

                // The flag is static, so flipping it here changes preview mode for every page that
                // reads it.
                TransparentNavigationPage.PreviewModeEnabled = !TransparentNavigationPage.PreviewModeEnabled;
                // The new state is sent with later requests as a default header whose value is the
                // flag's text, "True" or "False".
                _headerManageableHttpClient.AddOrUpdateDefaultRequestHeader("mobile-app-preview-mode", TransparentNavigationPage.PreviewModeEnabled.ToString());
                // All caches are cleared so nothing fetched in the other mode is shown after the
                // switch.
                Dependencies.Caching.ClearAll();

                var toastConfig = new ToastConfig(TransparentNavigationPage.PreviewModeEnabled ? "Preview mode enabled" : "Preview mode disabled")
                {
                    BackgroundColor = (System.Drawing.Color)Xamarin.Forms.Color.FromHex("#2d2c2e")
                };
                UserDialogs.Instance.Toast(toastConfig);

                // Raised by hand because the property reads a static flag that SetProperty does
                // not track.
                OnPropertyChanged(nameof(PreviewModeEnabled));
            }
            catch (Exception ex)
            {
                // A failure is logged and sent to analytics rather than thrown to the command.
                Logger.Current.Error(ex, null);
                LORVINOR.Core.Analytics.Current.TrackException(ex);
            }
        }


        /// <summary>
        /// Stores the services, creates both collections and builds a first menu at once. At this
        /// point HasProfile, HasActivityItems and CanUpgrade are still false, so the Profile group
        /// shows only the set-up item and is marked as loading until BeforeAppear refreshes it.
        /// </summary>
        public LeftSideMenuViewModel(
            LeftSideMenu page,
            IAppInboxService appInboxService,
            IPFX galdalinServices,
            LORVINOR.Forms.Resources.IResourceService resourceService,
            IFeatureAvailability featureAvailability,
            IUserManager userManager,
            IAppConfiguration appConfiguration,
            IEssentialsService essentialsService,
            IAppBadgeService appBadgeService,
            IDeepLinkService deepLinkService,
            IDeviceService deviceService,
            IWatchService watchService,
            IMembershipUpgradeHandler membershipUpgradeHandler,
            IHeaderManageable headerManageableHttpClient,
            IPermissionService permissionService)
            : base(page)
        {
            this._leftSideMenuPage = page;
            this._appInboxService = appInboxService;
            this._galdalinServices = galdalinServices;
            this._featureAvailability = featureAvailability;
            this._userManager = userManager;
            this._appConfiguration = appConfiguration;
            this._essentialsService = essentialsService;
            this._appBadgeService = appBadgeService;
            this._deepLinkService = deepLinkService;
            this._deviceService = deviceService;
            this._watchService = watchService;
            this._membershipUpgradeHandler = membershipUpgradeHandler;
            this._headerManageableHttpClient = headerManageableHttpClient;
            this._permissionService = permissionService;

            // Both collections must exist before RefreshMenuItems, which resets MenuItems and adds
            // to ItemsMini.
            MenuItems = new SmartObservableCollection<GroupedMenuItemViewModel>();
            ItemsMini = new SmartObservableCollection<MenuItemViewModel>();
            ReloadProfileName();
            RefreshMenuItems();
        }

        /// <summary>
        /// Profile event handler; it passes the new profile on, so RefreshProfileData makes no
        /// fetch, and the returned task is not awaited.
        /// </summary>
        private void GALDALINServices_ProfileDataChanged(object sender, MemberProfile profile)
        {
            RefreshProfileData(profile).DoNotAwait();
        }

        /// <summary>
        /// Dims the menu, closes the name editor and pops the modal menu page. After the pop
        /// finishes, a 200 ms delay passes before the opacity returns to 1, so the dimmed look
        /// lasts through the closing animation.
        /// </summary>
        public void DismissMenu()
        {
            Opacity = 0.5;
            IsEditNameMode = false;

            // ContinueWith runs whether the pop succeeded or not, so the opacity is always put
            // back.
            PopPageModalAsync().ContinueWith(async p =>
            {
                await Task.Delay(TimeSpan.FromMilliseconds(200));
                Opacity = 1;
            });
        }

        /// <summary>
        /// Routed through HandleMenuEvent so logout is subject to the same tap blocking as menu
        /// items.
        /// </summary>
        async Task Logout()

        {
            await HandleMenuEvent(this, MenuItemViewModel.LinkAction.Logout);
        }

        async Task EditProfile()
        {
            await HandleMenuEvent(this, MenuItemViewModel.LinkAction.EditProfilePage);
        }

        /// <summary>
        /// Fills the edit fields from the last saved names, not from whatever text a cancelled edit
        /// left behind.
        /// </summary>
        private void StartEditName()
        {
            GivenName = _defaultGivenName;
            FamilyName = _defaultFamilyName;
            IsEditNameMode = true;
        }

        /// <summary>
        /// Saves the edited names through the user manager. On success the display name, saved
        /// defaults and initials are updated, so "Ann" and "Lee" give ProfileName "Ann Lee" and
        /// initials "AL". On failure the fields go back to the saved names. The editor is closed
        /// and IsSavingName set before the call, and IsSavingName is cleared after either outcome.
        /// </summary>
        private async void SaveProfileNameHandler()
        {
            IsEditNameMode = false;
            IsSavingName = true;
            BffAccountUpdateRequest bffAccountUpdateRequest = new BffAccountUpdateRequest()
            { GivenName = GivenName, FamilyName = FamilyName };
            bool isUpdated = await _userManager.UpdateAccountName(bffAccountUpdateRequest);

            if (isUpdated)
            {
                ProfileName = GivenName + " " + FamilyName;
                _defaultGivenName = GivenName;
                _defaultFamilyName = FamilyName;
                CustomProfileImage = GetInitial(GivenName) + GetInitial(FamilyName);
            }
            else
            {
                GivenName = _defaultGivenName;
                FamilyName = _defaultFamilyName;
            }

            IsSavingName = false;
        }

        /// <summary>
        /// First character in upper case, so "ann" gives "A"; null or an empty string gives an
        /// empty string, which leaves that initial out.
        /// </summary>
        private static string GetInitial(string name)
        {
            return string.IsNullOrEmpty(name) ? string.Empty : name.Substring(0, 1).ToUpper();
        }

        /// <summary>
        /// Highlights the tapped item, runs its action, then clears the highlight 200 ms after the
        /// action's task completes. Objects that are not MenuItemViewModel are ignored.
        /// </summary>
        void OnMenuItemClicked(object obj)
        {
            if (obj is MenuItemViewModel viewModel)
            {
                viewModel.SetHighlightColor();
                // The continuation runs even if the action failed or was blocked, so the highlight
                // never stays on.
                HandleMenuEvent(this, viewModel.Action).ContinueWith(async p =>
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(200));
                    viewModel.SetTransparentColor();
                });
            }

        }

        /// <summary>
        /// Accordion behaviour: tapping an open group closes it; tapping a closed group first
        /// closes every other group and then opens it, so at most one group is open after any tap.
        /// </summary>
        private void ExpandSubMenu(object obj)
        {
            if (obj is GroupedMenuItemViewModel item)
            {
                if (item.IsExpanded)
                {
                    CollapseAllSubMenu(MenuItems);
                }
                else
                {
                    CollapseAllSubMenu(MenuItems);
                    item.ExpandCollapseMenuSection();
                }
            }
        }

        /// <summary>
        /// Toggles only the groups that are expanded, so groups that are already closed are left
        /// alone; the animation flag is passed through to each toggle.
        /// </summary>
        public void CollapseAllSubMenu(SmartObservableCollection<GroupedMenuItemViewModel> menuItems, bool animation = true)
        {
            foreach (GroupedMenuItemViewModel item in menuItems)
            {
                if (item.IsExpanded)
                {
                    item.ExpandCollapseMenuSection(animation);
                }

            }
        }

        /// <summary>
        /// Fetches the photo, raises ProfileImage by hand because it has no setter, and sets
        /// HasImage from whether a photo came back.
        /// </summary>
        public async Task ReloadProfileImage()
        {
            _profileImage = await _galdalinServices.GetProfilePhoto();
            OnPropertyChanged(nameof(ProfileImage));
            HasImage = _profileImage != null;
        }

        /// <summary>
        /// Reads the names from the user manager, with missing parts taken as empty. With no user
        /// details at all, ProfileName becomes a single space and the initials are empty.
        /// </summary>
        public void ReloadProfileName()
        {
            var details = _userManager?.UserDetails;

            _defaultGivenName = details?.User?.GivenName ?? "";
            _defaultFamilyName = details?.User?.FamilyName ?? "";

            ProfileName = _defaultGivenName + " " + _defaultFamilyName;
            CustomProfileImage = GetInitial(details?.User?.GivenName) + GetInitial(details?.User?.FamilyName);
        }

        /// <summary>
        /// Subscribes to inbox and profile events each time the menu appears; OnDisappearing
        /// removes the same handlers, so the two are called in pairs.
        /// </summary>
        public override void OnAppearing()
        {
            _appInboxService.AppInboxStateChanged += OnAppInboxStateChanged;
            _galdalinServices.ProfileDataChanged += GALDALINServices_ProfileDataChanged;
        }

        /// <summary>
        /// Also closes the name editor, so an unsaved edit is dropped when the menu goes away.
        /// </summary>
        public void OnDisappearing()
        {
            IsEditNameMode = false;
            _galdalinServices.ProfileDataChanged -= GALDALINServices_ProfileDataChanged;
            _appInboxService.AppInboxStateChanged -= OnAppInboxStateChanged;
        }

        /// <summary>
        /// With no profile given, the profile is fetched with the true argument; a profile passed
        /// in from an event is used as it is. A null result sets HasProfile false and shows the
        /// set-up prompt.
        /// </summary>
        public async Task RefreshProfileData(MemberProfile profile = null)
        {
            if (profile == null)
            {
                var response = await _galdalinServices.GetProfile(true);
                profile = response.Result;
            }

            HasProfile = profile != null;
            IsSetUpProfileVisible = !ValidateProfileFlow(profile);
        }

        /// <summary>
        /// True only for a non-null profile whose fitness experience, fitness goal, height and
        /// weight are all set; one missing field gives false.
        /// </summary>
        private bool ValidateProfileFlow(MemberProfile profile)
        {
            if (profile != null)
            {
                if (profile.FitnessExperience != null && profile.FitnessGoal != null && profile.Height != null && profile.Weight != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Any item in the returned page of history sets HasActivityItems true.
        /// </summary>
        public async Task CheckActivityHistory()
        {
            var response = await _galdalinServices.GetActivityHistory(1, 200);
            HasActivityItems = response.Result.Count > 0;
        }

        /// <summary>
        /// Nothing happens without a user manager. The answer returned by the awaited call is
        /// applied under the same lock as the callback, so CanUpgrade and UpgradeOffer are always
        /// written as a pair.
        /// </summary>
        public async Task RefreshUpgradeAvailability()
        {
            if (_userManager != null)
            {
                // The callback runs under _upgradeLock so that CanUpgrade and UpgradeOffer are
                // always written as a pair, even if callbacks overlap. The answer at hand (cached
                // or fetched) is applied too; the callback brings a later fetch.
                var response = await _userManager.CanUserUpgrade(cachingResponse =>
                {
                    lock (_upgradeLock)
                    {
                        HandleUpgradeEligibilityResponse(cachingResponse.Data, cachingResponse.Error);
                    }
                });
                lock (_upgradeLock)
                {
                    HandleUpgradeEligibilityResponse(response.Result, response.Error);
                }
            }
        }

        /// <summary>
        /// The member's upgrade settings are taken only when there is no error, a response exists
        /// and the feature check on that response passes; every other case sets CanUpgrade false
        /// and UpgradeOffer null.
        /// </summary>
        private void HandleUpgradeEligibilityResponse(UpgradeEligibilityResponse response, Exception error)
        {
            if (error == null && response != null)
            {
                var userCanUpgradeAvail = _featureAvailability.UserCanUpgrade(response);
                if (userCanUpgradeAvail.IsAvailable)
                {
                    CanUpgrade = response.CanUpgrade;
                    // The first offer id, or null when the list is empty; the Upgrade action does
                    // nothing with a null or empty offer.
                    UpgradeOffer = response.GaldalinOfferIds.FirstOrDefault();
                    return;
                }
            }

            CanUpgrade = false;
            UpgradeOffer = null;
        }

        public void RefreshMenuItems()
        {

            SmartObservableCollection<GroupedMenuItemViewModel> menuItems = new SmartObservableCollection<GroupedMenuItemViewModel>();

            lock (_profileLock)
            {
                menuItems.Add(PopulateProfileMenuGroup());
            }

            menuItems.Add(PopulateMyAccountMenuGroup());
            menuItems.Add(PopulateMyClubMenuGroup());
            menuItems.Add(PopulateHelpMenuGroup());
            menuItems.Add(PopulateLegalMenuGroup());

            MenuItems.Reset(menuItems);
            SetMenuItemsMini();

            // The version reads "v " followed by the app version string; a non-blank build tag is
            // added after it in parentheses.
            AppVersion = $"v {_essentialsService.AppVersionString}";

            if (!String.IsNullOrWhiteSpace(LORVINOR.Core.Environment.BuildTag))
            {
                AppVersion = $"{AppVersion} ({LORVINOR.Core.Environment.BuildTag})";
            }

            this.Copyright = AppConfiguration.Current.GetLocalized(x => x.Settings.Copyright);
        }

        /// <summary>
        /// The strip holds an optional scanner item, the Inbox item, and then either Settings (when
        /// health or Fitbit data is available) or Workouts (when the workouts tab is available), in
        /// that order.
        /// </summary>
        private void SetMenuItemsMini()
        {
            // Filled only while empty, so later calls to RefreshMenuItems do not add items a
            // second time.
            if (ItemsMini.Count <= 0)
            {
                if (_featureAvailability.ShowQrCodeScanner.IsAvailable)
                {
                    this.ItemsMini.Add(new MenuItemViewModel()
                    {
                        Text = Strings.ScanAndLearn,
                        Action = MenuItemViewModel.LinkAction.QrCodeScanner,
                        Image = "resource://LORVINOR.Forms.Resources.SvgImages.ic_qr.svg"
                    });
                }

                this.ItemsMini.Add(new MenuItemViewModel()
                {
                    Text = Strings.InboxText,
                    Action = MenuItemViewModel.LinkAction.Inbox,
                    Image = "resource://LORVINOR.Forms.Resources.SvgImages.ic_mail.svg"
                });


                if (_featureAvailability.HealthKitAvailable.IsAvailable || _featureAvailability.FitbitAvailable.IsAvailable) //mini menu item links to Settings
                {
                    this.ItemsMini.Add(new MenuItemViewModel()
                    {
                        Text = Strings.Settings,
                        Action = MenuItemViewModel.LinkAction.Settings,
                        Image = "resource://LORVINOR.Forms.Resources.SvgImages.settings_icon.svg"
                    });
                }
                else if (_featureAvailability.ShowWorkoutsTab.IsAvailable)
                {
                    this.ItemsMini.Add(new MenuItemViewModel()
                    {
                        Text = Strings.WorkoutsText,
                        Action = MenuItemViewModel.LinkAction.QuickWorkouts,
                        Image = "resource://LORVINOR.Forms.Resources.SvgImages.ic_workout.svg"
                    });
                }

                // Inbox is always added, so the strip has at least one item here and the last item
                // exists.
                ItemsMini[ItemsMini.Count - 1].IsSeparatorVisible = false; //HIde line for last item.
            }
        }

        /// <summary>
        /// Without a profile the group offers only profile set-up; with one it offers photo, goals,
        /// fitness level, and height and weight. Activity History is added only when the page is
        /// available and history exists.
        /// </summary>
        private GroupedMenuItemViewModel PopulateProfileMenuGroup()
        {
            var menuItem = new GroupedMenuItemViewModel
            {
                Title = Strings.ProfileText,
                Image = "resource://LORVINOR.Forms.Resources.SvgImages.ic_profile.svg",
                MenuGroupType = GroupedMenuItemViewModel.GroupType.Profile,
                IsLoading = !HasProfile || !HasActivityItems
            };

            if (HasProfile)
            {
                menuItem.Add(Strings.UpdatePhotoText, MenuItemViewModel.LinkAction.UpdatePhoto);
                menuItem.Add(Strings.TargetText, MenuItemViewModel.LinkAction.MyGoals);
                menuItem.Add(Strings.FitnessLevelText, MenuItemViewModel.LinkAction.FitnessExperience);
                menuItem.Add(Strings.HeightAndWeightText, MenuItemViewModel.LinkAction.HeightAndWeight);
            }
            else
            {
                menuItem.Add(Strings.SetUpMyProfileText, MenuItemViewModel.LinkAction.EditProfilePage);
            }

            if (_featureAvailability.ShowActivityHistoryPage.IsAvailable && HasActivityItems)
            {
                menuItem.Add(Strings.ActivityHistoryText, MenuItemViewModel.LinkAction.ActivityHistory);
            }
            return menuItem;
        }

        /// <summary>
        /// Rebuilds the Profile group from current state and copies its items into the existing
        /// group instead of replacing MenuItems, so the other groups keep their expanded state.
        /// </summary>
        private void UpdateProfileItems()
        {
            var newProfileItems = PopulateProfileMenuGroup();

            var profileMenuItem = MenuItems.FirstOrDefault(menuItem => menuItem.MenuGroupType == newProfileItems.MenuGroupType);
            if (profileMenuItem != null)
            {
                // Loading is cleared here whatever the results were, because both fetches have
                // finished.
                profileMenuItem.MenuItems.Reset(newProfileItems.MenuItems);
                profileMenuItem.IsLoading = false;
            }
        }

        /// <summary>
        /// Items are added in a fixed order, each one gated by its own feature check; only the
        /// Upgrade item depends on the upgrade answer.
        /// </summary>
        private GroupedMenuItemViewModel PopulateMyAccountMenuGroup()
        {
            var menuItem = new GroupedMenuItemViewModel
            {
                Title = Strings.MyAccountText,
                Image = "resource://LORVINOR.Forms.Resources.SvgImages.ic_myaccount.svg",
                MenuGroupType = GroupedMenuItemViewModel.GroupType.MyAccount
            };

            if (_featureAvailability.ShowMyMembershipPage.IsAvailable)
            {
                menuItem.Add(Strings.MyMembershipText, MenuItemViewModel.LinkAction.MyMembership);
            }

            // The digital membership item is hidden when bundle upgrades are available, even if
            // its own page is available.
            if (_featureAvailability.ShowAddDigitalMembershipPage.IsAvailable && !_featureAvailability.PfBundleUpgrades.IsAvailable)
            {
                menuItem.Add(Strings.SubscribeForDigitalMembershipText, MenuItemViewModel.LinkAction.AddDigitalMembership);
            }

            // The group is marked as loading when an upgrade is offered, and otherwise only when
            // there is no offer id.
            if (CanUpgrade)
            {
                menuItem.IsLoading = true; //custom loading state
                menuItem.Add(Strings.UpgradeText, MenuItemViewModel.LinkAction.Upgrade);
            }
            else
            {
                // Since CanUpgrade is false in this branch, the flag depends only on whether
                // UpgradeOffer is empty.
                menuItem.IsLoading = !CanUpgrade && string.IsNullOrEmpty(UpgradeOffer);
            }

            // The subscription item needs both the page check and the IAP member check.
            if (_featureAvailability.ShowSubscriptionInfoPage.IsAvailable &&
                _featureAvailability.ShowSubscriptionInfoPageForIAPMembers.IsAvailable)
            {
                menuItem.Add(Strings.SubscriptionInfoText, MenuItemViewModel.LinkAction.SubscriptionInfo);
            }

            if (_featureAvailability.ShowBillingInfoPage.IsAvailable)
            {
                menuItem.Add(Strings.BillingInfoText, MenuItemViewModel.LinkAction.BillingInfo);
            }

            if (_featureAvailability.ShowPaymentHistoryPage.IsAvailable)
            {
                menuItem.Add(Strings.BillingHistory_Title, MenuItemViewModel.LinkAction.BillingHistory);
            }

            if (_featureAvailability.ShowAgreementInfoPage.IsAvailable)
            {
                menuItem.Add(Strings.AgreementInfoText, MenuItemViewModel.LinkAction.AgreementInfo);
            }

            if (_featureAvailability.ShowAddGymMembershipPage.IsAvailable)
            {
                menuItem.Add(Strings.JoinForInClubMembershipText, MenuItemViewModel.LinkAction.AddGymMembership);
            }

            if (_featureAvailability.ShowLinkMyGymMembershipPage.IsAvailable)
            {
                menuItem.Add(Strings.LinkMyGymMembershipText, MenuItemViewModel.LinkAction.LinkMyGymMembership);
            }

            if (_featureAvailability.ShowJoinPage.IsAvailable)
            {
                menuItem.Add(Strings.JoinText, MenuItemViewModel.LinkAction.Join);
            }

            if (_featureAvailability.ShowPFWelcomePacketPage.IsAvailable)
            {
                menuItem.Add(Strings.PFWelcomePacketText, MenuItemViewModel.LinkAction.PFWelcomePacket);
            }

            return menuItem;
        }

        /// <summary>
        /// Same pattern as UpdateProfileItems, for the My Account group: the items are copied in
        /// and loading is cleared once the upgrade answer has been applied.
        /// </summary>
        private void UpdateMyAccountItems()
        {
            var newAccountItems = PopulateMyAccountMenuGroup();

            var accountMenuItem = MenuItems.FirstOrDefault(menuItem => menuItem.MenuGroupType == newAccountItems.MenuGroupType);
            if (accountMenuItem != null)
            {
                accountMenuItem.MenuItems.Reset(newAccountItems.MenuItems);
                accountMenuItem.IsLoading = false;
            }
        }

        /// <summary>
        /// Every item in this group is gated by its own feature check, so the group can be empty.
        /// </summary>
        private GroupedMenuItemViewModel PopulateMyClubMenuGroup()
        {
            var menuItem = new GroupedMenuItemViewModel
            {
                Title = Strings.MyClubText,
                Image = "resource://LORVINOR.Forms.Resources.SvgImages.ic_myclub.svg",
                MenuGroupType = GroupedMenuItemViewModel.GroupType.MyClub
            };

            if (_featureAvailability.ShowClubTour.IsAvailable)
            {
                menuItem.Add(Strings.ClubTour, MenuItemViewModel.LinkAction.ClubTour);
            }

            if (_featureAvailability.ShowCheckInHistoryPage.IsAvailable)
            {
                menuItem.Add(Strings.CheckInHistoryText, MenuItemViewModel.LinkAction.CheckInHistory);
            }

            if (_featureAvailability.ShowClubCapacityPage.IsAvailable)
            {
                menuItem.Add(Strings.Club_Capacity_Text, MenuItemViewModel.LinkAction.ClubCapacity);
            }

            if (_featureAvailability.ShowFindClubPage.IsAvailable)
            {
                menuItem.Add(Strings.FindAClubText, MenuItemViewModel.LinkAction.FindAClub);
            }

            if (_featureAvailability.ShowPFClassesPage.IsAvailable)
            {
                menuItem.Add(Strings.PFClasses, MenuItemViewModel.LinkAction.PFClasses);
            }

            return menuItem;
        }

        /// <summary>
        /// Builds a group with a single bring-a-guest item, which leads to the BlackCard action.
        /// </summary>
        private GroupedMenuItemViewModel PopulateBlackCardMenuGroup()
        {
            var menuItem = new GroupedMenuItemViewModel
            {
                Title = Strings.BlackCardText,
                Image = "resource://LORVINOR.Forms.Resources.SvgImages.ic_blackcard.svg",
                MenuGroupType = GroupedMenuItemViewModel.GroupType.BlackCard
            };
            menuItem.Add(Strings.BringAGuestText, MenuItemViewModel.LinkAction.BlackCard);

            return menuItem;
        }

        /// <summary>
        /// Builds a group with a single refer-a-friend item.
        /// </summary>
        private GroupedMenuItemViewModel PopulateReferralProgramMenuGroup()
        {
            var menuItem = new GroupedMenuItemViewModel
            {
                Title = Strings.ReferralProgramText,
                Image = "resource://LORVINOR.Forms.Resources.SvgImages.ic_referral.svg",
                MenuGroupType = GroupedMenuItemViewModel.GroupType.ReferralProgram
            };
            menuItem.Add(Strings.ReferAFriendText, MenuItemViewModel.LinkAction.ReferAFriend);
            return menuItem;
        }

        /// <summary>
        /// Builds a group with two items whose action is None; the dispatcher has no case for None,
        /// so tapping either one only logs a warning.
        /// </summary>
        private GroupedMenuItemViewModel PopulateSettingMenuGroup()
        {
            var menuItem = new GroupedMenuItemViewModel
            {
                Title = Strings.SettingText,
                Image = "resource://LORVINOR.Forms.Resources.SvgImages.ic_setting.svg",
                MenuGroupType = GroupedMenuItemViewModel.GroupType.Setting
            };
            menuItem.Add(Strings.WearablesText, MenuItemViewModel.LinkAction.None);
            menuItem.Add(Strings.NotificationsText, MenuItemViewModel.LinkAction.None);

            return menuItem;
        }

        private GroupedMenuItemViewModel PopulateHelpMenuGroup()
        {
            var menuItem = new GroupedMenuItemViewModel
            {
                Title = Strings.HelpText,
                Image = "resource://LORVINOR.Forms.Resources.SvgImages.ic_help.svg",
                MenuGroupType = GroupedMenuItemViewModel.GroupType.Help
            };

            // Club and member support needs both the configuration setting and the feature check.
            if (AppConfiguration.Current.Get(x => x.Settings.SeparateClubAndMembershipSupport) &&
                _featureAvailability.ShowClubAndMemberSupportPage.IsAvailable)
            {
                menuItem.Add(Strings.ClubAndMemberSupportText, MenuItemViewModel.LinkAction.ClubSupport);
            }

            if (_featureAvailability.ShowAppSupportPage.IsAvailable)
            {
                menuItem.Add(Strings.GetAppSupportText, MenuItemViewModel.LinkAction.AppSupport);
            }

            if (_featureAvailability.ShowFAQPage.IsAvailable)
            {
                menuItem.Add(Strings.FAQText, MenuItemViewModel.LinkAction.Faq);
            }

            return menuItem;
        }

        /// <summary>
        /// Privacy and terms are always present; the debug entry is added only when the debug page
        /// is available.
        /// </summary>
        private GroupedMenuItemViewModel PopulateLegalMenuGroup()
        {
            var menuItem = new GroupedMenuItemViewModel
            {
                Title = Strings.LegalText,
                Image = "resource://LORVINOR.Forms.Resources.SvgImages.ic_legal.svg",
                MenuGroupType = GroupedMenuItemViewModel.GroupType.Legal
            };

            menuItem.Add(Strings.PrivacyPolicyText, MenuItemViewModel.LinkAction.Privacy);
            menuItem.Add(Strings.TermsOfUseText, MenuItemViewModel.LinkAction.TermsOfUse);

            if (_featureAvailability.ShowDebugPage.IsAvailable)
            {
                menuItem.Add(Strings.DebugText, MenuItemViewModel.LinkAction.Debug);
            }
            return menuItem;
        }

        /// <summary>
        /// Sends the logged history with the user id, which is null when there is no user manager.
        /// </summary>
        void SendLogsToAnalytics()
        {
            LoggerHistoryWrapperException.Track(true, _userManager?.GaldalinUserId);
        }

        /// <summary>
        /// Runs the profile and activity fetches at the same time and updates the Profile group
        /// only after both finish, because its items depend on both results.
        /// </summary>
        private async Task GetUserDataAsync()
        {
            var profileTask = RefreshProfileData();
            var activityTask = CheckActivityHistory();
            await Task.WhenAll(profileTask, activityTask);

            UpdateProfileItems();
        }

        /// <summary>
        /// The My Account group is updated only after the upgrade answer is applied, since the
        /// Upgrade item and its loading state depend on it.
        /// </summary>
        public async Task GetUpgradeAvailability()
        {
            await RefreshUpgradeAvailability();
            UpdateMyAccountItems();
        }

        /// <summary>
        /// The user data and upgrade refreshes are started without being awaited, so they run
        /// alongside the photo and inbox lookups instead of holding them up.
        /// </summary>
        private async Task BeforeAppear()
        {
            GetUserDataAsync().DoNotAwait();
            GetUpgradeAvailability().DoNotAwait();
            await ReloadProfileImage();
            var unreadMessagesCount = await _appInboxService.GetUnreadMessagesCountAsync();
            SetUnreadMessageCount(unreadMessagesCount);
        }

        /// <summary>
        /// A tap that comes within the minimum interval of a blocking task is dropped. Otherwise
        /// the action's task is tracked as blocking, so further taps are refused until it has run.
        /// </summary>
        public async Task HandleMenuEvent(object sender, MenuItemViewModel.LinkAction action)
        {
            if (!IsBlocked(MinimumMillisecondsBetweenListViewSelections))
            {
                var handleTask = HandleMenuEventInternal(action);
                TrackBlockingTask(handleTask);
                await handleTask;
            }
        }

        /// <summary>
        /// Dispatches one action: most push a page, some open a browser or a deep link, and actions
        /// with no case only log a warning.
        /// </summary>
        private async Task HandleMenuEventInternal(MenuItemViewModel.LinkAction action)
        {
            switch (action)
            {
                case MenuItemViewModel.LinkAction.QrCodeScanner:
                    await OpenQRScannerAsync();
                    break;
                case MenuItemViewModel.LinkAction.Inbox:
                    await PushPageAsync(new InboxMessagesPage());
                    break;
                case MenuItemViewModel.LinkAction.MyMembership:
                    await PushPageAsync(new MyMembershipPage());
                    break;
                case MenuItemViewModel.LinkAction.Debug:
                    await PushPageAsync(new TemporaryControlsPage());
                    break;
                case MenuItemViewModel.LinkAction.Upgrade:
                    // Without an offer id the Upgrade item does nothing.
                    if (!String.IsNullOrEmpty(UpgradeOffer))
                    {
                        await _membershipUpgradeHandler.HandleUpgradeAsync(Page.Navigation, UpgradeOffer);
                    }
                    break;
                case MenuItemViewModel.LinkAction.Logout:
                    // Logout happens only after the member confirms; the watch is told after the
                    // app's state machine has switched to logout.
                    if (await _leftSideMenuPage.DisplayAlert(Strings.LogoutText, Strings.LogOutMessageText, Strings.General_Yes, Strings.General_No))
                    {
                        Dependencies.StateMachine.SetLogout();
                        LogoutFromWatch();
                    }

                    break;
                case MenuItemViewModel.LinkAction.MyGoals:
                    {
                        // The current profile is fetched so the single-field editor opens with the
                        // member's existing values.
                        var response = await _galdalinServices.GetProfile();
                        await PushPageAsync(new SingleEditProfilePage(EditProfilePage.FieldOptions.MyGoals, response.Result));
                        break;
                    }
                case MenuItemViewModel.LinkAction.FitnessExperience:
                    {
                        var response = await _galdalinServices.GetProfile();
                        await PushPageAsync(new SingleEditProfilePage(EditProfilePage.FieldOptions.Fitness, response.Result));
                        break;
                    }
                case MenuItemViewModel.LinkAction.HeightAndWeight:
                    {
                        var response = await _galdalinServices.GetProfile();
                        await PushPageAsync(new SingleEditProfilePage(EditProfilePage.FieldOptions.HeightWeight, response.Result));
                        break;
                    }
                case MenuItemViewModel.LinkAction.UpdatePhoto:
                    {
                        var response = await _galdalinServices.GetProfile();
                        await PushPageAsync(new SingleEditProfilePage(EditProfilePage.FieldOptions.Photo, response.Result));
                        break;
                    }
                case MenuItemViewModel.LinkAction.TermsOfUse:
                    // Legal and FAQ links open in the device's browser from configured addresses
                    // instead of pushing a page.
                    _deviceService.OpenWithDefaultBrowser(AppConfiguration.Current.Get(x => x.Settings.TermsOfUseUrlBase));
                    break;
                case MenuItemViewModel.LinkAction.Privacy:
                    _deviceService.OpenWithDefaultBrowser(AppConfiguration.Current.Get(x => x.Settings.PrivacyUrlBase));
                    break;
                case MenuItemViewModel.LinkAction.AppSupport:
                    await PushPageAsync(new SupportRequestPage());
                    break;
                case MenuItemViewModel.LinkAction.ClubSupport:
                    await PushPageAsync(await ClubSupportPage.CreatePage(ChooseAClubPage.ChooserMode.ClubSupport));
                    break;
                case MenuItemViewModel.LinkAction.LiveStreaming:
                    await PushPageAsync(new LiveStreamingLandingPage());
                    break;
                case MenuItemViewModel.LinkAction.BlockedFeature:
                    // The blocked-feature page is wrapped in its own navigation page.
                    var img = ImageResourceExtension.GetImageNamed("blocked-feature-tag.png");
                    await PushPageAsync(new TransparentNavigationPage(new BlockedFeaturePage(img, true)));
                    break;
                case MenuItemViewModel.LinkAction.FindAClub:
                    {
                        await PushPageAsync(new ChooseAClubPage(ChooseAClubPage.ChooserMode.MemberViewClubs));
                        break;
                    }
                case MenuItemViewModel.LinkAction.EditProfilePage:
                    {
                        // Asks for a profile that is not limited to the cache before the full
                        // editor opens.
                        var profileResponse = await _galdalinServices.GetProfile(fromCacheOnly: false);
                        await PushPageAsync(new EditProfilePage(true, profileResponse.Result));
                        break;
                    }
                case MenuItemViewModel.LinkAction.LinkMyGymMembership:
                    {
                        await PushPageAsync(new LinkMembershipPage());
                        break;
                    }
                case MenuItemViewModel.LinkAction.AddGymMembership:
                    {
                        await PushPageAsync(new ChooseAClubPage(ChooseAClubPage.ChooserMode.JoinFlow));
                        break;
                    }
                case MenuItemViewModel.LinkAction.Join:
                    await PushPageAsync(new LoginSelectionPage());
                    break;
                case MenuItemViewModel.LinkAction.ReferAFriend:
                    await PushPageAsync(new LORVINOR.Forms.ReferAFriend.ReferAFriendPage());
                    break;
                case MenuItemViewModel.LinkAction.Faq:
                    _deviceService.OpenWithDefaultBrowser(AppConfiguration.Current.Get(x => x.Settings.FaqUrl));
                    break;
                case MenuItemViewModel.LinkAction.ClubTour:
                    DeepLinkUtilities.HandleDeepLink(new LinkIntent(LinkIntent.IntentTypes.ClubTour));
                    break;
                case MenuItemViewModel.LinkAction.CheckInHistory:
                    await PushPageAsync(new CheckInHistoryPage());
                    break;
                case MenuItemViewModel.LinkAction.PFClasses:
                    await this.PushPageAsync(new BookASessionPage());
                    break;
                case MenuItemViewModel.LinkAction.ClubCapacity:
                    await PushPageAsync(new ClubCapacityPage(null));
                    break;
                case MenuItemViewModel.LinkAction.iFit:
                    await OpeniFit();
                    break;
                case MenuItemViewModel.LinkAction.AgreementInfo:
                    // Only an explicit false asks for the membership security check first, and the
                    // info page is pushed after it succeeds; a missing membership or a null flag
                    // goes straight to the page.
                    if (_userManager.Membership?.ValidatedMembership == false)
                    {
                        await PushPageModalAsync(new TransparentNavigationPage(
                            new SecurityCheckMembershipPage(false, barcode: _userManager.Membership?.AbcBarcode,
                            onResult: async () => await PushPageAsync(new AgreementInfoPage()))));
                    }
                    else
                    {
                        await PushPageAsync(new AgreementInfoPage());
                    }
                    break;
                case MenuItemViewModel.LinkAction.SubscriptionInfo:
                    await PushPageAsync(new SubscriptionInfoPage());
                    break;
                case MenuItemViewModel.LinkAction.BillingInfo:
                    // Same security check step as AgreementInfo, for billing info.
                    if (_userManager.Membership?.ValidatedMembership == false)
                    {

                        await PushPageModalAsync(new TransparentNavigationPage(
                            new SecurityCheckMembershipPage(false,
                            barcode: _userManager.Membership?.AbcBarcode,
                            onResult: async () => await PushPageAsync(new ViewBillingInfoPage()))));
                    }
                    else
                    {
                        await PushPageAsync(new ViewBillingInfoPage());
                    }
                    break;
                case MenuItemViewModel.LinkAction.BillingHistory:
                    // Same security check step, for billing history.
                    if (_userManager.Membership?.ValidatedMembership == false)
                    {
                        await PushPageModalAsync(new TransparentNavigationPage(
                            new SecurityCheckMembershipPage(false,
                            barcode: _userManager.Membership?.AbcBarcode,
                            onResult: async () => await PushPageAsync(new BillingHistoryPage()))));
                    }
                    else
                    {
                        await PushPageAsync(new BillingHistoryPage());
                    }
                    break;
                case MenuItemViewModel.LinkAction.PFWelcomePacket:
                    await PushPageAsync(new WelcomePacketPage());
                    break;
                case MenuItemViewModel.LinkAction.QuickWorkouts:
                    // The menu is closed before the deep link is handled, so the workouts screen
                    // is not left behind the menu.
                    this.DismissMenu();
                    DeepLinkUtilities.HandleDeepLink(new LinkIntent(LinkIntent.IntentTypes.QuickWorkouts));
                    break;
                case MenuItemViewModel.LinkAction.ActivityHistory:
                    await PushPageAsync(new WorkoutHistoryPage());
                    break;
                case MenuItemViewModel.LinkAction.BlackCard:
                    await PushPageAsync(new BCMemberGuestsListPage());
                    break;
                case MenuItemViewModel.LinkAction.Settings:
                    await PushPageAsync(new SettingsPage());
                    break;
                case MenuItemViewModel.LinkAction.AddDigitalMembership:
                    await PushPageAsync(new DigitalMembershipPage());
                    break;
                default:
                    Logger.Current.Warn("No handler provided for  action: {0}", action.ToString());
                    break;
            }
        }

        /// <summary>
        /// Inbox event handler; it passes the new unread count to the Inbox item.
        /// </summary>
        private void OnAppInboxStateChanged(object sender, AppInboxStateChangedEventArgs args)
        {
            SetUnreadMessageCount(args.NewUnreadMessagesCount);
        }

        /// <summary>
        /// Sets the badge value on the Inbox item in the icon strip; nothing changes if that item
        /// is not there.
        /// </summary>
        public void SetUnreadMessageCount(int unreadMessagesCount)
        {
            var messagesMenuItem = ItemsMini?.FirstOrDefault(viewModel => viewModel.Action == MenuItemViewModel.LinkAction.Inbox);
            if (messagesMenuItem != null)
            {
                messagesMenuItem.CountIndicatorValue = unreadMessagesCount;
            }
        }

        /// <summary>
        /// Opens the scanner only by way of the camera permission request, with the given title and
        /// description. Each scan result goes to the deep link service, which calls
        /// HandleLinkIntent when the result is a link.
        /// </summary>
        private async Task OpenQRScannerAsync()
        {

            await _permissionService.RunWithPermission<Xamarin.Essentials.Permissions.Camera>(async () =>
            {
                var page = new ScannerPage(async result =>
                {
                    return await _deepLinkService.HandleQrScannerLink(result, HandleLinkIntent);
                }, Dependencies.GALDALINServices, Dependencies.Get<IResourceService>());
                await PushPageAsync(page);

            }, Strings.General_CameraPermissionsTitle, Strings.General_CameraPermissionsDescription);
        }

        /// <summary>
        /// Work is moved onto the main thread: the scanner page is popped without animation, the
        /// menu is dismissed and the intent is handled, in that order, so the target opens from a
        /// state with no menu showing.
        /// </summary>
        private async Task HandleLinkIntent(LinkIntent intent)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await PopPageAsync(animated: false);

                DismissMenu();

                DeepLinkUtilities.HandleDeepLink(intent);
            });
        }

        /// <summary>
        /// Gets a single sign-on token and, when it is not empty, opens the configured link with it
        /// added as the sso_code query value; with no token nothing opens.
        /// </summary>
        private async Task OpeniFit()
        {
            GALDALINServicesResponse<string> tokenResponse = await _galdalinServices.GetSSOToken();
            if (!string.IsNullOrEmpty(tokenResponse.Result))
            {
                string iFitURL = AppConfiguration.Current.Get(x => x.Settings.iFitUniversalLink);
                _deviceService.OpenWithDefaultBrowser($"{iFitURL}?sso_code={tokenResponse.Result}");
            }
        }

        /// <summary>
        /// Called only after a confirmed logout.
        /// </summary>
        private void LogoutFromWatch()
        {
            _watchService.SendLogoutToWatch();
        }

    }
}
