/*
 * Declares the signed-in user's details and the membership flags derived from them, the calls that
 * fetch, update and upgrade them, and the polling that keeps them fresh. UserManager, shown
 * further on, implements it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
    /// <summary>
    /// The signed-in user's details and membership, kept fresh by polling; UserManager implements it.
    /// </summary>
    public interface IUserManager
    {
        event EventHandler<UserManager.UserDetailsChangedEventArgs> UserDetailsChanged;

        BffUserDetails UserDetails { get; }

        BffMembership Membership { get; }

        string GaldalinUserId { get; }

        string UserKeyTag { get; }

        bool IsUserKeyTagValid { get; }

        bool UserInfoRequired { get; }

        bool IsMember { get; }

        bool IsClassicMember { get; }

        bool IsClassicPlusMember { get; }

        bool IsBCMember { get; }

        bool IsAnyBCMember { get; }

        bool IsBlackCardGuest { get; }

        bool UserHasUnlockedBarcode { get; }

        UserMembershipType UserMembershipType { get; }

        UserManager.PendingUpgradeStatus UserUpgradeStatus { get; }

        /// <summary>
        /// In UserManager, every mode but ForceRefresh returns the held details when there are any,
        /// and fetches only when none are held.
        /// </summary>
        Task<BffUserDetails> LookupUserDetails(CacheRetrievalMode mode);

        Task<BffUserDetails> RefreshUserDetails(List<MarketingProgramType> programs = null);

        Task<bool> UpdateAccountName(BffAccountUpdateRequest request);

        Task<GALDALINServicesResponse<LORVINOR.Models.UpgradeEligibilityResponse>> CanUserUpgrade(Action<CachingResponse<LORVINOR.Models.UpgradeEligibilityResponse>> eligibilityFetchCompleted = null);

        bool DidUpgradeSucceed(BffMembership membership);

        void LogUserNotifiedOfUpgradeResult();

        double WeightInKilosForCalories();

        void StartPolling();

        /// <summary>
        /// In UserManager, passing true also drops the held details, which raises
        /// UserDetailsChanged with New set to null.
        /// </summary>
        void StopPolling(bool clearUserDetails);

        /// <summary>
        /// In UserManager, the returned task completes after the next polling cycle, including one
        /// whose fetch failed.
        /// </summary>
        Task WaitOnePollingInterval();
    }
}
