/*
 * Keeps the signed-in user's GALDALIN details in one field that every membership property reads,
 * replaced by SetUserDetails on each non-null fetch. A background loop waits an interval,
 * refreshes, then completes the task WaitOnePollingInterval hands out; StartPolling and
 * StopPolling swap its cancellation source under one lock. LogPendingUpgrade logs a timestamp and
 * the current experience per user, which UserUpgradeStatus and DidUpgradeSucceed compare with the
 * current membership until LogUserNotifiedOfUpgradeResult clears them.
 */
using LORVINOR.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using UpgradeEligibilityResponse = LORVINOR.Models.UpgradeEligibilityResponse;

namespace LORVINOR.Core
{
    /// <summary>
    /// Holds the signed-in user's details, fetched from GALDALIN and refreshed by polling: every
    /// RegularPollingIntervalInSeconds, or every RapidPollingIntervalInSeconds while an upgrade
    /// requested in the last UpgradeRapidPollingExpirationMinutes is pending. A requested upgrade
    /// is kept per user under "UpgradeRequestTimestamp_" and "UpgradeRequestStatus_" + user id.
    /// </summary>
    public class UserManager : IUserManager
    {
        /// <summary>
        /// Of these values, UserUpgradeStatus returns only None, REQUESTED and COMPLETE.
        /// </summary>
        public enum PendingUpgradeStatus
        {
            None,
            REQUESTED,
            COMPLETE,
            Pending,
            Approved,
            Congrats,
            UpgradeInProgress,
            ShouldShowSuccessMessage,
            InProgressPremium,
            InProgressPremiumPlus,
            BlackCardPlusUpgradePending,
            RapidFulfillmentFormPending,
            PendingAccessKeyPickUp,
            Upgraded
        }

        /// <summary>
        /// Previous is null on the first fetch, and New is null when StopPolling clears the
        /// details.
        /// </summary>
        public class UserDetailsChangedEventArgs : EventArgs
        {
            public BffUserDetails Previous { get; }

            public BffUserDetails New { get; }

            public UserDetailsChangedEventArgs(BffUserDetails previous, BffUserDetails newDetails)
            {
                Previous = previous;
                New = newDetails;
            }
        }

        /// <summary>
        /// Guards _pollingCancellation and _nextPoll, which the loop run through Task.Run shares
        /// with its callers.
        /// </summary>
        private readonly object _pollingLock = new object();
        /// <summary>
        /// Null before StartPolling and after StopPolling; cancelling a source ends the loop that
        /// holds its token.
        /// </summary>
        private CancellationTokenSource _pollingCancellation;
        /// <summary>
        /// Replaced after every poll; RunContinuationsAsynchronously keeps waiters' continuations
        /// from running inline inside TrySetResult on the poll thread.
        /// </summary>
        private TaskCompletionSource<bool> _nextPoll = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        private BffUserDetails _userDetails;

        public event EventHandler<UserDetailsChangedEventArgs> UserDetailsChanged;

        public BffUserDetails UserDetails => _userDetails;

        public BffMembership Membership => _userDetails?.GetMembership();

        public string GaldalinUserId => _userDetails?.User?.GaldalinUserId;

        /// <summary>
        /// A Black Card guest without a membership gets the guest barcode; everyone else gets the
        /// membership barcode, null with no membership.
        /// </summary>
        public string UserKeyTag => IsBlackCardGuest && !IsMember ? BlackCardGuestDetails?.AbcBarcode : Membership?.AbcBarcode;

        public bool IsUserKeyTagValid => !string.IsNullOrEmpty(UserKeyTag);

        public bool UserInfoRequired => _userDetails?.MemberStatus == BffUserDetailsMemberStatus.PERSONAL_INFO_REQUIRED;

        public bool IsMember => Membership != null;

        public bool IsClassicMember => Membership?.DigitalExperience == DigitalExperience.Classic;

        public bool IsClassicPlusMember => Membership?.DigitalExperience == DigitalExperience.Classic_Plus;

        public bool IsBCMember => Membership?.DigitalExperience == DigitalExperience.Black_Card;

        public bool IsAnyBCMember => IsBCMember || Membership?.DigitalExperience == DigitalExperience.Black_Card_Plus;

        public bool IsBlackCardGuest => BlackCardGuestDetails != null;

        public bool UserHasUnlockedBarcode => !string.IsNullOrEmpty(BlackCardGuestDetails?.AbcBarcode);

        /// <summary>
        /// With no membership or an unlisted experience, the user is GuestOnly when guest details
        /// exist, else NoMembership.
        /// </summary>
        public UserMembershipType UserMembershipType
        {
            get
            {
                switch (Membership?.DigitalExperience)
                {
                    case DigitalExperience.Digital_Only:
                        return UserMembershipType.DigitalOnly;
                    case DigitalExperience.Classic:
                        return UserMembershipType.Classic;
                    case DigitalExperience.Classic_Plus:
                        return UserMembershipType.ClassicPlus;
                    case DigitalExperience.Black_Card:
                        return UserMembershipType.BlackCard;
                    case DigitalExperience.Black_Card_Plus:
                        return UserMembershipType.BlackCardPlus;
                    default:
                        return IsBlackCardGuest ? UserMembershipType.GuestOnly : UserMembershipType.NoMembership;
                }
            }
        }

        /// <summary>
        /// REQUESTED while a logged upgrade is younger than PendingUpgradeLifespanMinutes and the
        /// membership has not changed; COMPLETE once the membership differs from the one logged,
        /// until the user was told or UpgradeNotificationLifespanMinutes passed.
        /// </summary>
        public PendingUpgradeStatus UserUpgradeStatus
        {
            get
            {
                var userId = GaldalinUserId;
                if (string.IsNullOrEmpty(userId))
                {
                    return PendingUpgradeStatus.None;
                }

                var requestedAt = KVPStore.GetValue<DateTime?>(UpgradeTimestampKey(userId));
                if (requestedAt == null)
                {
                    return PendingUpgradeStatus.None;
                }

                var age = DateTime.UtcNow - requestedAt.Value;
                // Success is checked first, so a changed membership reports COMPLETE even after
                // the pending lifespan. With UpgradeNotificationLifespanMinutes at 60, a request
                // 45 minutes old gives COMPLETE and one 61 minutes old gives None.
                if (DidUpgradeSucceed(Membership))
                {
                    return age < TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.UpgradeNotificationLifespanMinutes))
                        ? PendingUpgradeStatus.COMPLETE
                        : PendingUpgradeStatus.None;
                }

                // Membership unchanged: with PendingUpgradeLifespanMinutes at 30, a request 10
                // minutes old is REQUESTED and one 31 minutes old is None, though its log stays in
                // the store.
                return age < TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.PendingUpgradeLifespanMinutes))
                    ? PendingUpgradeStatus.REQUESTED
                    : PendingUpgradeStatus.None;
            }
        }

        /// <summary>
        /// Takes the first program setting that has guest details; null entries are skipped.
        /// </summary>
        private Prospect BlackCardGuestDetails =>
            _userDetails?.ProgramsSettings?.FirstOrDefault(x => x?.BlackCardGuestDetails != null)?.BlackCardGuestDetails;

        public async Task<BffUserDetails> LookupUserDetails(CacheRetrievalMode mode)
        {
            if (_userDetails != null && mode != CacheRetrievalMode.ForceRefresh)
            {
                return _userDetails;
            }

            return await RefreshUserDetails();
        }

        public async Task<BffUserDetails> RefreshUserDetails(List<MarketingProgramType> programs = null)
        {
            // With no programs given, only BLACK_CARD_GUEST is requested.
            var programsToFetch = programs ?? new List<MarketingProgramType> { MarketingProgramType.BLACK_CARD_GUEST };
            // The region comes from the device and the id from the held details, so the id is null
            // while none are held.
            var details = await Dependencies.GALDALINServices.GetUserDetails(System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName, GaldalinUserId, programsToFetch).ConfigureAwait(false);
            // A null result leaves the held details and raises no event; the caller still gets the
            // null.
            if (details != null)
            {
                SetUserDetails(details);
            }

            return details;
        }

        public async Task<bool> UpdateAccountName(BffAccountUpdateRequest request)
        {
            var response = await Dependencies.GALDALINServices.UpdateAccountInfo(request).ConfigureAwait(false);
            // A null response, a null Result and false all count as failure, and no refresh
            // follows.
            if (response?.Result != true)
            {
                return false;
            }

            await RefreshUserDetails().ConfigureAwait(false);
            return true;
        }

        public Task<GALDALINServicesResponse<UpgradeEligibilityResponse>> CanUserUpgrade(Action<CachingResponse<UpgradeEligibilityResponse>> eligibilityFetchCompleted = null)
        {
            return Dependencies.GALDALINServices.GetUpgradeMembershipEligibility1Async(eligibilityFetchCompleted);
        }

        /// <summary>
        /// True when the membership's experience differs from the one logged with the upgrade
        /// request.
        /// </summary>
        public bool DidUpgradeSucceed(BffMembership membership)
        {
            var userId = GaldalinUserId;
            if (membership == null || string.IsNullOrEmpty(userId))
            {
                return false;
            }

            // Logged Classic and now Black_Card gives true; logged Classic and still Classic gives
            // false. A null logged experience against a membership that has one also counts as
            // changed.
            var loggedExperience = KVPStore.GetValue<DigitalExperience?>(UpgradeStatusKey(userId));
            return KVPStore.GetValue<DateTime?>(UpgradeTimestampKey(userId)) != null && loggedExperience != membership.DigitalExperience;
        }

        /// <summary>
        /// Logs that an upgrade was requested for the current membership, and polls rapidly until
        /// the membership changes.
        /// </summary>
        public void LogPendingUpgrade()
        {
            var userId = GaldalinUserId;
            if (string.IsNullOrEmpty(userId))
            {
                return;
            }

            // Both writes start without being awaited; the logged experience is the one held now,
            // which DidUpgradeSucceed later compares against.
            KVPStore.SetValueAsync(UpgradeTimestampKey(userId), (DateTime?)DateTime.UtcNow).DoNotAwait();
            KVPStore.SetValueAsync(UpgradeStatusKey(userId), Membership?.DigitalExperience).DoNotAwait();
            // Restarting the loop makes the next interval be chosen with the upgrade logged.
            StartPolling();
        }

        public void LogUserNotifiedOfUpgradeResult()
        {
            var userId = GaldalinUserId;
            // Only a COMPLETE result is cleared; a request still pending or already expired stays
            // logged.
            if (string.IsNullOrEmpty(userId) || UserUpgradeStatus != PendingUpgradeStatus.COMPLETE)
            {
                return;
            }

            KVPStore.RemoveValueAsync(UpgradeTimestampKey(userId)).DoNotAwait();
            KVPStore.RemoveValueAsync(UpgradeStatusKey(userId)).DoNotAwait();
        }

        /// <summary>
        /// The profile weight in kilograms, or 0 when the profile has none.
        /// </summary>
        public double WeightInKilosForCalories()
        {
            var weight = _userDetails?.FitnessProfile?.Weight;
            if (weight?.Value == null)
            {
                return 0;
            }

            var value = (double)weight.Value.Value;
            // Pounds go through Measurement.PoundsToKilograms; any other unit is taken as
            // kilograms.
            return weight.Unit == WeightUnit.POUNDS ? Measurement.PoundsToKilograms(value) : value;
        }

        public void StartPolling()
        {
            CancellationToken token;
            lock (_pollingLock)
            {
                // Cancelling the old source first leaves one live loop; a refresh already in
                // flight in the old loop still finishes, since RefreshUserDetails takes no token.
                _pollingCancellation?.Cancel();
                _pollingCancellation = new CancellationTokenSource();
                token = _pollingCancellation.Token;
            }

            // The loop waits one interval before its first refresh, so starting does not fetch at
            // once.
            Task.Run(() => PollAsync(token)).DoNotAwait();
        }

        public void StopPolling(bool clearUserDetails)
        {
            // Stopping does not release waiters on WaitOnePollingInterval; their task completes
            // only after a poll of a later loop.
            lock (_pollingLock)
            {
                _pollingCancellation?.Cancel();
                _pollingCancellation = null;
            }

            if (clearUserDetails)
            {
                SetUserDetails(null);
            }
        }

        /// <summary>
        /// Completes after the next poll has fetched the user details.
        /// </summary>
        public Task WaitOnePollingInterval()
        {
            // The loop swaps in a fresh task before completing the old one, so the task handed out
            // here is never one an earlier poll already completed.
            lock (_pollingLock)
            {
                return _nextPoll.Task;
            }
        }

        private async Task PollAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                // Chosen anew each cycle: rapid only while the upgrade is REQUESTED and younger
                // than UpgradeRapidPollingExpirationMinutes, e.g. 5 minutes old against a limit of
                // 10.
                var interval = UserUpgradeStatus == PendingUpgradeStatus.REQUESTED && IsRapidPollingPeriod()
                    ? AppConfiguration.Current.Get(x => x.Settings.RapidPollingIntervalInSeconds)
                    : AppConfiguration.Current.Get(x => x.Settings.RegularPollingIntervalInSeconds);
                try
                {
                    // Cancellation during the delay throws OperationCanceledException, which ends
                    // the loop.
                    await Task.Delay(TimeSpan.FromSeconds(interval), token).ConfigureAwait(false);
                    await RefreshUserDetails().ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (Exception ex)
                {
                    // Other failures are logged and the loop goes on; the cycle still completes
                    // the waiters' task though nothing was fetched.
                    Logger.Current.Error(ex);
                }

                TaskCompletionSource<bool> completedPoll;
                lock (_pollingLock)
                {
                    // Swapped under the lock and completed outside it, so continuations never run
                    // while the lock is held.
                    completedPoll = _nextPoll;
                    _nextPoll = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                }

                completedPoll.TrySetResult(true);
            }
        }

        private bool IsRapidPollingPeriod()
        {
            // Called only after UserUpgradeStatus returned REQUESTED, which required a non-empty
            // user id at that moment.
            var requestedAt = KVPStore.GetValue<DateTime?>(UpgradeTimestampKey(GaldalinUserId));
            return requestedAt != null && DateTime.UtcNow - requestedAt.Value < TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.UpgradeRapidPollingExpirationMinutes));
        }

        private void SetUserDetails(BffUserDetails details)
        {
            // A null previous always raises the event, even when the new details are null as well.
            var previous = _userDetails;
            _userDetails = details;
            // Details that come back the same change nothing (a page that refreshes on the event would refresh forever).
            if (previous == null || Newtonsoft.Json.JsonConvert.SerializeObject(previous) != Newtonsoft.Json.JsonConvert.SerializeObject(details))
                UserDetailsChanged?.Invoke(this, new UserDetailsChangedEventArgs(previous, details));
        }

        /// <summary>
        /// Both keys embed the user id, so one device keeps a separate upgrade log per user.
        /// </summary>
        private static string UpgradeTimestampKey(string galdalinUserId) => $"UpgradeRequestTimestamp_{galdalinUserId}";

        private static string UpgradeStatusKey(string galdalinUserId) => $"UpgradeRequestStatus_{galdalinUserId}";
    }
}
