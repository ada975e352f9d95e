/*
 * View model for the key-tag trial page. It exposes the user's greeting name, key tag and upgrade
 * flags for binding, all read from the user manager. The constructor seeds the upgrade flags and
 * key tag, and AppearingCommand runs LoadData to refresh them each time the page appears. When an
 * upgrade has completed successfully into a check-in or key-tag experience, LoadData logs that the
 * user was notified and moves the page to check-in. UpgradeCommand opens the upgrade flow as a
 * modal, and ChangePage swaps the current page for another.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Models;
using LORVINOR.Forms.Upgrade;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public class KeytagClubTrialViewModel : ViewModelBase
    {
        private IUserManager _userManager;
        private IMembershipUpgradeHandler _membershipUpgradeHandler;
        /// <summary>
        /// Serializes LoadData, so overlapping appear events cannot interleave their property
        /// updates or repeat the upgrade notification halfway through.
        /// </summary>
        private object dataLock = new object();

        private string _username;
        public string Username
        {
            get => _username;
            set
            {
                // Equal values return early, so SetProperty and change notifications run only on a
                // real ordinal change.
                if (string.Equals(_username, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _username, value);
            }
        }

        private string _keyTag;
        public string KeyTag
        {
            get => _keyTag;
            set
            {
                if (string.Equals(_keyTag, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _keyTag, value);
            }
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy == value)
                    return;

                SetProperty(ref _isBusy, value);
            }
        }

        private bool _isPendingUpgrade;
        public bool IsPendingUpgrade
        {
            get => _isPendingUpgrade;
            set
            {
                if (_isPendingUpgrade == value)
                    return;
                SetProperty(ref _isPendingUpgrade, value);
                // AppearingCommand's getter builds a new Command on every read, so raising this
                // change hands bindings a fresh instance.
                OnPropertyChanged(nameof(AppearingCommand));
            }
        }

        private bool _isUpgradeButtonVisible;
        public bool IsUpgradeButtonVisible
        {
            get => _isUpgradeButtonVisible;
            set
            {
                if (_isUpgradeButtonVisible == value)
                    return;

                SetProperty(ref _isUpgradeButtonVisible, value);
            }
        }

        public KeytagClubTrialViewModel(ContentPageBase page, IUserManager userManager, IMembershipUpgradeHandler membershipUpgradeHandler) : base(page)
        {
            _userManager = userManager;
            _membershipUpgradeHandler = membershipUpgradeHandler;
            // The upgrade button is the inverse of the pending state: a REQUESTED status hides it,
            // and any other status shows it.
            this.IsPendingUpgrade = this._userManager.UserUpgradeStatus == UserManager.PendingUpgradeStatus.REQUESTED;
            this.IsUpgradeButtonVisible = !this.IsPendingUpgrade;
            this.KeyTag = this._userManager?.UserKeyTag;
        }

        public ICommand UpgradeCommand
        {
            // Executing the command pushes the trial-to-Membership-Plus upgrade page modally,
            // wrapped in a TransparentNavigationPage.
            get => LazyCommandInitializer(() => new ExtendedCommand(async () => await PushPageModalAsync(new TransparentNavigationPage(new Upgrade.TrialToMembershipPlusUpgradePage())), this), nameof(UpgradeCommand));
        }

        public ICommand AppearingCommand
        {
            get => new Command(LoadData);
        }

        public void LoadData()
        {
            lock (dataLock)
            {
                // The name is greeting-formatted: a given name "Ana" becomes "Ana!", and missing
                // user details leave just "!".
                Username = _userManager.UserDetails?.User?.GivenName + "!";
                KeyTag = _userManager?.UserKeyTag;
                UserManager.PendingUpgradeStatus status = _userManager.UserUpgradeStatus;
                IsPendingUpgrade = _userManager.UserUpgradeStatus == UserManager.PendingUpgradeStatus.REQUESTED;

                IsUpgradeButtonVisible = !IsPendingUpgrade;

                // Only a COMPLETE status goes on to check the upgrade result; the REQUESTED case
                // is already covered by the flags above.
                if (_userManager?.UserUpgradeStatus == UserManager.PendingUpgradeStatus.COMPLETE)
                {
                    bool? isVisitorExperience = _userManager?.DidUpgradeSucceed(_userManager.Membership);
                    // A null result from DidUpgradeSucceed is treated as failure, so nothing is
                    // logged and there is no navigation.
                    if (isVisitorExperience ?? false)
                    {
                        _userManager.LogUserNotifiedOfUpgradeResult();
                        if (_userManager.Membership != null)
                        {
                            // Only CHECKIN and KEY_TAG experiences navigate; any other experience
                            // falls through and the page stays.
                            switch (_userManager.Membership.DigitalExperience)
                            {
                                case LORVINOR.Models.DTO.GALDALIN.MobileService.DigitalExperience.CHECKIN:
                                case LORVINOR.Models.DTO.GALDALIN.MobileService.DigitalExperience.KEY_TAG:
                                    if (Page is KeytagClubTrialPage keytagClubTrialPage)
                                    {
                                        // The status is read again after logging, so the flags
                                        // follow whatever it is now rather than the earlier
                                        // COMPLETE reading.
                                        this.IsPendingUpgrade = _userManager.UserUpgradeStatus == UserManager.PendingUpgradeStatus.REQUESTED;
                                        keytagClubTrialPage.NavigateToCheckInPage();
                                        this.IsUpgradeButtonVisible = !this.IsPendingUpgrade;
                                    }
                                    break;
                            }
                        }
                    }

                }
                // The key tag is read again at the end, so it reflects the state after the upgrade
                // handling above.
                this.KeyTag = _userManager.UserKeyTag;
            }
        }

        public async Task ChangePage(Page newPage)
        {
            if (Page is KeytagClubTrialPage currentPage)
            {
                // The new page is inserted beneath the current trial page, which then closes; on
                // any other page type nothing happens.
                await this.InsertPageBeforeAndClosePage(newPage, currentPage, true);
            }
        }
    }
}
