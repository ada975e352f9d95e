/*
 * Relinks a membership, loads user details, posts membership upgrades and reads upgrade
 * eligibility through a cache, all through AuthenticatedMobileService and the shared Dependencies.
 * Relinking treats a 201 status or a non-null result as success; otherwise it polls refreshed user
 * details until the membership shows up or the retries run out. A successful upgrade clears the
 * cached eligibility entry, so the next eligibility read cannot return pre-upgrade data. Both
 * cache methods build the same key from upgradeEligibilityCacheKeyPrefix, the response type and
 * version 1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.ActivitiesService;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using UpgradeEligibilityResponse = LORVINOR.Models.UpgradeEligibilityResponse;
using LORVINOR.Utilities;
using Xamarin.Essentials;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices
    {
        public async Task<GALDALINServicesResponse<MembershipLinkingResult>> ReLinkMembershipAsync(string barcode, string postalCode, string birthYear)
        {
            var model = new BffReLinkMembershipRequest()
            {
                Membership = new MembershipToRelink()
                {
                    MemberBarcode = barcode,
                    MemberZipCode = postalCode,
                    MemberYearOfBirth = birthYear
                }
            };

            try
            {
                var response = await AuthenticatedMobileService.RelinkMembershipAsync(model);
                if (response != null)
                {
                    // Read before the status checks so the polling below can match against it; it
                    // is null whenever polling runs, because a non-null Result returns early.
                    var membershipId = response?.Result;

                    // A 201 status counts as success even when Result is null.
                    if (response.StatusCode == 201)
                    {
                        return new GALDALINServicesResponse<MembershipLinkingResult>(MembershipLinkingResult.Success);
                    }

                    if (response?.Result != null)
                    {
                        return new GALDALINServicesResponse<MembershipLinkingResult>(MembershipLinkingResult.Success);
                    }

                    // For WS6 membership linking is an async action, so poll for the status of linking

                    const int MaxRetryAttempts = 6;
                    int iteration = 0;
                    BffMembership newUpdatedMembership = null;

                    // MaxRetryAttempts is 6 and iteration starts at 0, so this runs at most 7
                    // times (iterations 0 through 6). That gives up to 7 refreshes and 7 polling
                    // waits before Timeout is returned.
                    while (newUpdatedMembership == null && iteration <= MaxRetryAttempts)
                    {
                        // Any exception raised while refreshing or matching is caught below and
                        // ends as UnknownFailure.
                        var updatedUser = await Dependencies.UserManager?.RefreshUserDetails();
                        newUpdatedMembership = updatedUser.Memberships.FirstOrDefault(x => x.GaldalinMembershipId == membershipId?.GaldalinMembershipId);

                        if (newUpdatedMembership != null)
                        {
                            // A match that is inactive returns MembershipInactive at once and
                            // stops polling; a null IsActive throws and is caught below.
                            if (newUpdatedMembership.IsActive.Value)
                                break;

                            return new GALDALINServicesResponse<MembershipLinkingResult>(MembershipLinkingResult.MembershipInactive);
                        }

                        // Waits only when no match was found, so a found membership never adds an
                        // extra delay.
                        await Dependencies.UserManager.WaitOnePollingInterval();
                        iteration++;
                    }

                    // Reached after the break on an active match, or after the loop runs out with
                    // no match.
                    if (newUpdatedMembership != null && newUpdatedMembership.IsActive.Value)
                    {
                        return new GALDALINServicesResponse<MembershipLinkingResult>(MembershipLinkingResult.Success);
                    }

                    return new GALDALINServicesResponse<MembershipLinkingResult>(MembershipLinkingResult.Timeout);
                }
            }
            catch (Exception ex)
            {
                // Only these GALDALINException status codes get a specific result; other codes and
                // other exception types fall through to UnknownError.
                if (ex is GALDALINException galdalinEx)
                {
                    // Both 404 and 400 map to MembershipNotFound; only 409 reports its source as
                    // Service.
                    if (galdalinEx.StatusCode == 404)
                        return new GALDALINServicesResponse<MembershipLinkingResult>(MembershipLinkingResult.MembershipNotFound, source: GALDALINServicesResponse.Source.Unknown);

                    if (galdalinEx.StatusCode == 409)
                        return new GALDALINServicesResponse<MembershipLinkingResult>(MembershipLinkingResult.MembershipAlreadyLinked, source: GALDALINServicesResponse.Source.Service);

                    // Handle burnt token attempt - return TokenVerificationFailure
                    if (galdalinEx.StatusCode == 500)
                        return new GALDALINServicesResponse<MembershipLinkingResult>(MembershipLinkingResult.ServerError, source: GALDALINServicesResponse.Source.Unknown);

                    // When it's bad membership workflow
                    if (galdalinEx.StatusCode == 400)
                        return new GALDALINServicesResponse<MembershipLinkingResult>(MembershipLinkingResult.MembershipNotFound, source: GALDALINServicesResponse.Source.Unknown);
                }

                // Covers non-GALDALINException errors and any GALDALINException status other than
                // 400, 404, 409 and 500.
                return new GALDALINServicesResponse<MembershipLinkingResult>(MembershipLinkingResult.UnknownFailure, source: GALDALINServicesResponse.Source.Unknown);
            }

            // Reached only when the service returns a null response.
            return new GALDALINServicesResponse<MembershipLinkingResult>(MembershipLinkingResult.UnknownFailure, source: GALDALINServicesResponse.Source.Unknown);
        }

        public async Task<BffUserDetails> GetUserDetails(string userCountryCode, string userId, List<MarketingProgramType> programs)
        {
            // A null list becomes empty so the Select below does not throw; each program is sent
            // by its enum name.
            if (programs == null)
                programs = new List<MarketingProgramType>();

            var response = await AuthenticatedMobileService.GetUserDetailsAsync(userCountryCode, programs.Select((type) => type.ToString()));
            // Later steps use the value returned from logging, not the raw response.
            var galdalinResponse = response.LogGALDALINResponse("GetUserDetails");

            var memberProfile = galdalinResponse?.Result?.FitnessProfile;
            // The profile is cached only when it is present and the caching service is initialized
            // for this userId.
            if (memberProfile != null && ProfileCachingService.IsInitialized(userId))
                ProfileCachingService.SaveMemberProfile(memberProfile.Convert());

            // Returns null when the logged response or its result is null.
            return galdalinResponse?.Result;
        }

        public async Task<bool> PostUpgradeAsync(string galdalinOfferId)
        {
            var membership = Dependencies.UserManager?.Membership;

            // Fails before any service call when there is no current membership or its id is
            // empty.
            if (membership == null || String.IsNullOrEmpty(membership.GaldalinMembershipId))
                throw new Exception("User does not have membership");

            var upgradeMembershipResponse = await AuthenticatedMobileService.UpgradeMembershipAsync(membership.GaldalinMembershipId, new GaldalinMembershipUpgradeRequest { GaldalinOfferId = galdalinOfferId });
            var galdalinResponse = upgradeMembershipResponse.LogGALDALINResponse("PostUpgrade");

            // A failure status returns false, but exceptions from the upgrade call are not caught
            // here and reach the caller.
            if (galdalinResponse.IsSuccessStatusCode())
            {
                // Clearing comes first, so the next eligibility read fetches fresh data instead of
                // the cached pre-upgrade answer.
                ClearCachedVerifyUpgradeEligibility();

                // Log pending upgrade request (if any) so we can check the status once user comes back from other upgrade
                // flows such as mobile view or sign up from partner app. This is a best effort attempt - not critical
                (Dependencies.UserManager as UserManager)?.LogPendingUpgrade();

                return true;
            }
            else
            {
                return false;
            }
        }

        public void ClearCachedVerifyUpgradeEligibility()
        {
            // This must stay identical to the key read in GetUpgradeMembershipEligibility1Async;
            // any other key leaves the cached eligibility in place.
            var cacheKey = MonkeyCacheCaching.GetCacheKey(upgradeEligibilityCacheKeyPrefix, typeof(UpgradeEligibilityResponse), 1);

            Dependencies.Caching.Empty(new[] { cacheKey });
        }

        public async Task<GALDALINServicesResponse<UpgradeEligibilityResponse>> GetUpgradeMembershipEligibility1Async(Action<CachingResponse<UpgradeEligibilityResponse>> asyncEligibilityFetchCompleted)
        {
            // With a null callback the cached value is used; with a callback the cached value is
            // returned first and a fresh fetch is passed to the callback when it completes.
            // Entries live for the configured number of minutes.
            var cachingResponse = await Dependencies.Caching.Get(MonkeyCacheCaching.GetCacheKey(upgradeEligibilityCacheKeyPrefix, typeof(UpgradeEligibilityResponse), 1), async () =>
            {
                // With no current membership the id passed is null. A null response or result
                // caches null rather than throwing.
                return (await AuthenticatedMobileService.VerifyEligibilityAsync(Dependencies.UserManager?.Membership?.GaldalinMembershipId).ConfigureAwait(continueOnCapturedContext: false))?.Result?.Convert();
            }, TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.UpgradeEligibilityCachingLifespanInMinutes)), asyncEligibilityFetchCompleted == null ? CacheRetrievalMode.UseCache : CacheRetrievalMode.FetchAsyncAfterUsingCache, asyncFetchCompleted: asyncEligibilityFetchCompleted);

            // On error, a 404 GALDALINException is only logged, while every other exception is
            // sent to analytics; the result then carries no data and the original error.
            if (cachingResponse.ResponseStatus == CachingResponse.Status.Error)
            {
                var mobileServiceException = cachingResponse.Error as GALDALINException;
                if (mobileServiceException != null)
                {
                    if (mobileServiceException.StatusCode != 404)
                        Analytics.Current.TrackException(mobileServiceException);
                    else
                        Logger.Current.Error(mobileServiceException);
                }
                else if (cachingResponse.Error != null)
                {
                    Analytics.Current.TrackException(cachingResponse.Error);
                }
                return new GALDALINServicesResponse<UpgradeEligibilityResponse>(null, source: GALDALINServicesResponse.Source.Cache, error: cachingResponse.Error);
            }

            // The source reports whether the data came from the cache or a fresh fetch, mapped
            // from the caching status.
            return new GALDALINServicesResponse<UpgradeEligibilityResponse>(cachingResponse.Data, source: GALDALINServicesResponse.ConvertSourceEnum(cachingResponse.ResponseStatus));
        }
    }
}
