/*
 * Backs a membership screen by copying user, club and upgrade data into bindable properties.
 * InitializeAsync refreshes the user and sets the name, status and plan flags. It then loads the
 * club section and switches MembershipDetailsState from Loading to Default, and last it checks
 * upgrade eligibility. _membershipCategory is shared: MembershipText and the amenities list both
 * read it, so it must be set before the club section loads. The profile photo loads separately
 * through ReloadProfileImage, and reading ProfileImage also updates BorderColor. The two commands
 * call the club's phone number or start an upgrade with the offer id captured from the eligibility
 * check.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Core;
using LORVINOR.Forms.ExtensionMethods;
using LORVINOR.Forms.Resources;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Strings = LORVINOR.Forms.Resources.Strings;
using System.IO;
using UpgradeEligibilityResponse = LORVINOR.Models.UpgradeEligibilityResponse;

namespace LORVINOR.Forms
{
    public partial class MyMembershipViewModel : ViewModelBase
    {
        #region Private Members

        private readonly IAmenitiesService _amenitiesService;
        private readonly IUserManager _userManager;
        private readonly IFeatureAvailability _featureAvailability;
        private readonly Upgrade.IMembershipUpgradeHandler _membershipUpgradeHandler;
        private readonly IDeviceService _deviceService;

        private string name;
        private string clubName;
        private string clubAddress;
        private string clubPhoneNumber;
        private string clubHoursTitle;
        private Color borderColor;
        private string clubHoursSubtitle;
        private string memberStatus;
        private string announcements;
        private string amenities;
        private bool isBlackCard;
        private bool _isPendingUpgradeSectionVisible;
        private bool isDigitalMembershipLabelVisible;
        private bool isMembershipTypeLabelVisible;
        private bool isUpgradeSectionVisible;
        private bool isClubInfoSectionVisible;
        private bool isAnnouncementsSectionVisible;
        private byte[] profilePicture;
        private ImageSource profileImage;
        /// <summary>
        /// Null until InitializeAsync assigns it. After that it defaults to Digital_Only when the
        /// user has no membership or no DigitalExperience value.
        /// </summary>
        private DigitalExperience? _membershipCategory;
        /// <summary>
        /// Starts as Loading. It becomes Default only after the club section has been set up, so it
        /// stays Loading when RefreshUserDetails yields no user.
        /// </summary>
        private ContentViewState membershipDetailsState = ContentViewState.Loading;

        #endregion

        public MyMembershipViewModel(ContentPageBase page, IAmenitiesService amenitiesService, IUserManager userManager, IDeviceService deviceService, IFeatureAvailability featureAvailability, Upgrade.IMembershipUpgradeHandler membershipUpgradeHandler) : base(page)
        {
            _amenitiesService = amenitiesService;
            _userManager = userManager;
            _deviceService = deviceService;
            _featureAvailability = featureAvailability;
            _membershipUpgradeHandler = membershipUpgradeHandler;
        }

        #region Properties

        /// <summary>
        /// A plain auto-property with no change notification. HandleUpgradeEligibilityResponse
        /// writes it and UpgradeCommand reads it.
        /// </summary>
        public string UpgradeOffer { get; set; }

        public bool IsAnnouncementsSectionVisible
        {
            get => isAnnouncementsSectionVisible;
            set => SetProperty(ref isAnnouncementsSectionVisible, value);
        }

        public string Announcements
        {
            get => announcements;
            set => SetProperty(ref announcements, value);
        }

        public bool IsBlackCard
        {
            get => isBlackCard;
            set
            {
                // MembershipText is raised even when SetProperty reports no change.
                // IsPendingUpgradeSectionVisible raises it only on a real change.
                SetProperty(ref isBlackCard, value);
                OnPropertyChanged(nameof(MembershipText));
            }
        }

        public bool IsPendingUpgradeSectionVisible
        {
            get => _isPendingUpgradeSectionVisible;
            set
            {
                if (SetProperty(ref _isPendingUpgradeSectionVisible, value))
                {
                    OnPropertyChanged(nameof(MembershipText));
                }
            }
        }

        public bool IsDigitalMembershipLabelVisible
        {
            get => isDigitalMembershipLabelVisible;
            set => SetProperty(ref isDigitalMembershipLabelVisible, value);
        }

        /// <summary>
        /// Has no backing field, so bindings refresh it only through the notifications raised by
        /// IsBlackCard and IsPendingUpgradeSectionVisible. InitializeAsync sets _membershipCategory
        /// before those two setters, so they report the new plan.
        /// </summary>
        public string MembershipText => _membershipCategory.ToPlanName();

        public string Name
        {
            get => name;
            set => SetProperty(ref name, value);
        }

        public string MemberStatus
        {
            get => memberStatus;
            set => SetProperty(ref memberStatus, value);
        }

        public string ClubName
        {
            get => clubName;
            set => SetProperty(ref clubName, value);
        }

        public string Amenities
        {
            get => amenities;
            set => SetProperty(ref amenities, value);
        }

        public string ClubAddress
        {
            get => clubAddress;
            set => SetProperty(ref clubAddress, value);
        }

        public string ClubPhoneNumber
        {
            get => clubPhoneNumber;
            set => SetProperty(ref clubPhoneNumber, value);
        }

        public string ClubHoursTitle
        {
            get => clubHoursTitle;
            set => SetProperty(ref clubHoursTitle, value);
        }

        public string ClubHoursSubtitle
        {
            get => clubHoursSubtitle;
            set => SetProperty(ref clubHoursSubtitle, value);
        }

        public bool IsClubInfoSectionVisible
        {
            get => isClubInfoSectionVisible;
            set => SetProperty(ref isClubInfoSectionVisible, value);
        }

        public bool IsMembershipTypeLabelVisible
        {
            get => isMembershipTypeLabelVisible;
            set => SetProperty(ref isMembershipTypeLabelVisible, value);
        }

        public bool IsUpgradeSectionVisible
        {
            get => isUpgradeSectionVisible;
            set => SetProperty(ref isUpgradeSectionVisible, value);
        }

        public ContentViewState MembershipDetailsState
        {
            get => membershipDetailsState;
            set => SetProperty(ref membershipDetailsState, value);
        }

        public ImageSource ProfileImage
        {
            get
            {
                // The getter also sets BorderColor: white with the default image and purple once a
                // photo is loaded. The border therefore updates only when ProfileImage is read,
                // for example after ReloadProfileImage raises its change.
                if (profileImage == null)
                {
                    BorderColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFWhite);
                    return ImageResourceExtension.GetImageNamed("ProfileDefault.png");
                }
                else
                {
                    BorderColor = ResourceHelper.Get<Color>(ResourceKeys.Global_Colors_PFPurple);
                    return profileImage;
                }
            }
        }

        public Color BorderColor 
        {
            get => borderColor;
            set => SetProperty(ref borderColor, value);
        }

        public byte[] ProfilePicture
        {
            get => profilePicture;
            set => SetProperty(ref profilePicture, value);
        }

        #endregion

        #region Commands

        public System.Windows.Input.ICommand CallClubCommand => LazyCommandInitializer(() => new ExtendedCommand(CallCommandHandler, this, "MyMembershipViewModel.CallClub", true, true, true, null));
        public System.Windows.Input.ICommand UpgradeCommand => LazyCommandInitializer(() => new ExtendedCommand(async () =>
        {
            // The command does nothing while the upgrade section is hidden, even if UpgradeOffer
            // still holds a value.
            if (IsUpgradeSectionVisible)
            {
                await _membershipUpgradeHandler.HandleUpgradeAsync(Page.Navigation, UpgradeOffer);
            }
        }, this, "MyMembershipViewModel.Upgrade", true, true, true, null));

        #endregion

        #region Command Handlers

        private void CallCommandHandler()
        {
            _deviceService.MakeCall(ClubPhoneNumber);
        }

        /// <summary>
        /// Navigates to ComingSoonPage
        /// </summary>
        /// <returns></returns>
        public async Task GoToComingSoon(string screenTrackingName, string comingSoonMessage)
        {
            await PushPageAsync(new ComingSoonPage(false, screenTrackingName, comingSoonMessage), true);
        }

        #endregion

        #region OnAppearing

        /// <summary>
        /// Does nothing when the refreshed details or their User are null. In that case every
        /// property keeps its previous value.
        /// </summary>
        public async Task InitializeAsync()
        {
            var userDetails = await _userManager.RefreshUserDetails();

            if (userDetails?.User != null)
            {
                // Null name parts concatenate as empty text, so a missing family name leaves a
                // trailing space.
                Name = userDetails.User.GivenName + ' ' + userDetails.User.FamilyName;

                MemberStatus = userDetails?.MemberStatus == BffUserDetailsMemberStatus.ACTIVE ? Strings.Active : Strings.Inactive;
                IsDigitalMembershipLabelVisible = _featureAvailability.ShowDigitalMembershipStatus.IsAvailable;

                var membership = userDetails?.GetMembership();
                _membershipCategory = membership?.DigitalExperience ?? DigitalExperience.Digital_Only;

                IsBlackCard = _userManager.IsAnyBCMember;
                IsPendingUpgradeSectionVisible = _userManager.UserUpgradeStatus == UserManager.PendingUpgradeStatus.PendingAccessKeyPickUp;
                // Relies on the pending-upgrade flag being set on the line above. The type label
                // shows only for plans other than Digital_Only and only while no access-key pickup
                // is pending.
                IsMembershipTypeLabelVisible = _membershipCategory != DigitalExperience.Digital_Only && !IsPendingUpgradeSectionVisible;

                // Awaited before the state becomes Default. A failed club lookup only hides that
                // section and does not stop initialisation.
                await SetupClubDetailsSection(membership?.GaldalinClubId);
                MembershipDetailsState = ContentViewState.Default;

                // The same handler receives the callback's Data and Error and then the awaited
                // Result and Error. It overwrites both upgrade values each time, so the last call
                // decides the outcome.
                var upgradeEligibilityResponse = await Dependencies.UserManager.CanUserUpgrade(obj => HandleUpgradeEligibilityResponse(obj.Data, obj.Error));
                HandleUpgradeEligibilityResponse(upgradeEligibilityResponse.Result, upgradeEligibilityResponse.Error);
            }
        }

        private async Task SetupClubDetailsSection(string clubId)
        {
            // Hidden when the membership has no club id or the club section feature is off.
            if (clubId == null || !_featureAvailability.ShowClubSectionOnMembership.IsAvailable)
            {
                IsClubInfoSectionVisible = false;
                return;
            }

            BffExtendedClub galdalinClub;
            string formattedHours;
            
            try
            {
                galdalinClub = await Dependencies.GALDALINServices.GetClubInfo(clubId);
            }
            catch (Exception e)
            {
                // Only failures of GetClubInfo are caught here. The message is logged at debug
                // level and the section stays hidden.
                Logger.Current.Debug(e.Message);
                IsClubInfoSectionVisible = false;
                return;
            }

            SetupAnnouncements(galdalinClub);

            ClubName = galdalinClub.Name;
            // Amenities are filtered for the current plan category and joined one per line.
            Amenities = string.Join("\n", _amenitiesService.GetAmenitiesForMembershipLocalized(galdalinClub.Amenities, _membershipCategory));
            ClubAddress = galdalinClub.Location.Address.FormatAddress();
            ClubPhoneNumber = galdalinClub.Telephone;
            // The "<br />\r\n" form must be replaced before plain "<br />", and it becomes a single
            // newline; a bare "<br />" becomes a newline.
            formattedHours = galdalinClub.Hours?.Description?.Replace("<br />\r\n", "\n")?.Replace("<br />", "\n");
            // Removes any remaining carriage returns. Missing hours become an empty string and
            // take the single-line branch below.
            formattedHours = formattedHours?.Replace("\r", string.Empty) ?? string.Empty;
            // Without a newline, a generic title is used and the whole text becomes the subtitle.
            // For example, "Mon-Fri 5am-11pm" gives the title Club_Hours and that text as the
            // subtitle.
            if (formattedHours.IndexOf("\n", StringComparison.Ordinal) == -1)
            {
                ClubHoursTitle = Strings.Club_Hours;
                ClubHoursSubtitle = formattedHours;
            }
            else
            {
                // The first line becomes the title. For example, "Open 24/7<br />\r\nMon-Fri<br
                // /><br />Sat" becomes "Open 24/7\nMon-Fri\n\nSat", so the title is "Open 24/7"
                // and the remainder "Mon-Fri\n\nSat" collapses to "Mon-Fri\nSat".
                ClubHoursTitle = formattedHours.Substring(0, formattedHours.IndexOf("\n", StringComparison.Ordinal));
                // Replace makes a single pass, so a run of three newlines shrinks to two, not one.
                formattedHours = formattedHours.Substring(formattedHours.IndexOf("\n", StringComparison.Ordinal) + 1).Replace("\n\n", "\n");
                // Only one trailing newline is trimmed, and the length check guards against an
                // empty remainder.
                ClubHoursSubtitle = formattedHours.Length > 0 && formattedHours[formattedHours.Length -1] == '\n'
                    ? formattedHours.Substring(0, formattedHours.Length - 1)
                    : formattedHours;
            }

            IsClubInfoSectionVisible = true;
        }

        /// <summary>
        /// Builds the text in the order Emergency, Status, Standard and puts a blank line between
        /// sections that are present. For example, Emergency "A" and Standard "C" give "A",
        /// NewLine, NewLine, "C". Emergency and Status always end with NewLine and Standard does
        /// not, so Status alone leaves a trailing newline.
        /// </summary>
        private void SetupAnnouncements(BffExtendedClub galdalinClub)
        {
            var announcements = string.Empty;
            if (!string.IsNullOrWhiteSpace(galdalinClub.Content.Announcements.Emergency))
            {
                announcements += galdalinClub.Content.Announcements.Emergency + System.Environment.NewLine;
            }

            if (!string.IsNullOrWhiteSpace(galdalinClub.Content.Announcements.Status))
            {
                if (!string.IsNullOrWhiteSpace(announcements))
                {
                    announcements += System.Environment.NewLine;
                }

                announcements += galdalinClub.Content.Announcements.Status + System.Environment.NewLine;
            }

            if (!string.IsNullOrWhiteSpace(galdalinClub.Content.Announcements.Standard))
            {
                if (!string.IsNullOrWhiteSpace(announcements))
                {
                    announcements += System.Environment.NewLine;
                }

                announcements += galdalinClub.Content.Announcements.Standard;
            }

            Announcements = announcements;
            // The section shows only when at least one announcement had non-whitespace text.
            IsAnnouncementsSectionVisible = !string.IsNullOrWhiteSpace(announcements);
        }

        private void HandleUpgradeEligibilityResponse(UpgradeEligibilityResponse response, Exception error)
        {
            // Applies the response only when there is no error and the feature check on that
            // response passes. Otherwise the section is hidden and the offer is cleared.
            if (error == null && Dependencies.FeatureAvailability.UserCanUpgrade(response).IsAvailable)
            {
                IsUpgradeSectionVisible = response.CanUpgrade;
                // Takes the first offer id, or null when the list is empty.
                UpgradeOffer = response.GaldalinOfferIds.FirstOrDefault();
            }
            else
            {
                IsUpgradeSectionVisible = false;
                UpgradeOffer = null;
            }
        }

        // This method will be called on OnAppearing and invoke the function to get the Profile Image seperately as it takes quite some time to load. The outcome of this function will be used to populate the Image view only once the response is completed.
        public async Task ReloadProfileImage()
        {
            // Stored bytes take precedence over the network call. The lambda creates a new
            // MemoryStream each time the image source asks for one, so the bytes can be read more
            // than once.
            if (profilePicture != null)
            {
                profileImage = ImageSource.FromStream(() => new MemoryStream(profilePicture));
            }
            else
            {
                profileImage = await Dependencies.GALDALINServices.GetProfilePhoto();
            }

            // Raising ProfileImage makes the view re-read the getter, which also sets BorderColor.
            OnPropertyChanged(nameof(ProfileImage));
        }

        private void OnAppear(object obj)
        {
            // Runs the photo load on the thread pool without awaiting it, so appearing is not
            // delayed by the download.
            Task.Run(ReloadProfileImage);
        }
        #endregion
    }
}
