using Acr.UserDialogs;
using GoogleApi;
using GoogleApi.Entities.Maps.Common;
using GoogleApi.Entities.Maps.Common.Enums;
using Microsoft.IdentityModel.JsonWebTokens;
using MonkeyCache;
using Naxam.Mapbox;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.ActivitiesService;
using LORVINOR.Utilities;
using PropertyChanged;
using MethodTimer;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using LORVINOR.Models.DTO.GALDALIN.CdeService;
using System.IO;
using System.Security.Cryptography;
using Xamarin.Forms;
using MethodDecorator.Fody.Interfaces;
using LORVINOR.OSDepend;
using static LORVINOR.Core.GALDALINServicesResponse;

#if (TEST)
using TT = LORVINOR.Tests.TestTools;
#endif


namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices : IPFX
    {


        #region Perk APIs


        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<BffPerks>> GetPerks(bool includePersonalization, IEnumerable<string> openedFeatureFlags)
        {
            try
            {
                System.Func<Task<BffPerks>> fetchTask = async () =>
                {
                    var success = await AuthenticatedMobileService?.GetPerksAsync(includePersonalization, openedFeatureFlags)
                        .LogGALDALINResponse();
                    return success?.IsSuccessStatusCode() == true && success.Result != null ? success.Result : throw new Exception("Get perks response validation failed.");
                };

                var cachedPerks = await Dependencies.Caching.Get(GetPerksCacheKey, fetchTask,
                    TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.PerksDataCachingLifespanInMinutes)),
                    CacheRetrievalMode.UseCache);

                if (cachedPerks.ResponseStatus != CachingResponse.Status.Error)
                    return new GALDALINServicesResponse<BffPerks>(cachedPerks.Data, ConvertSourceEnum(cachedPerks.ResponseStatus));
                else
                    LORVINOR.Utilities.Logger.Current.Error(cachedPerks.Error);
            }
            catch (Exception ex)
            {
                LORVINOR.Utilities.Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
            }

            return await FetchPerks(includePersonalization, openedFeatureFlags);
        }

        private string GetPerksCacheKey
        {
            get
            {
                return MonkeyCacheCaching.GetCacheKey(perksDataPrefix, typeof(BffPerks), 1);
            }
        }

        public bool IsPerksCacheExpired()
        {
            return Dependencies.Caching.IsExpired(GetPerksCacheKey);
        }


        /// <summary>
        /// Clears the cached Perks response from cache.
        /// </summary>
        public void ClearCachedPerks()
        {
            var key = GetPerksCacheKey;
            
            Dependencies.Caching.Empty(key);
        }


        /// <summary>
        /// Notifies the backend that the user has seen the latest perks.
        /// </summary>
        /// <returns>A GALDALINResponse whose Result field is true if the request succeeded.</returns>
        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<bool>> SendPerkLastSeenAsync()
        {
            try
            {
                var success = await AuthenticatedMobileService?.SendPerkLastSeenAsync(new PerkLastSeen { LastSeen = DateTime.UtcNow }).LogGALDALINResponse();
                return new GALDALINServicesResponse<bool>(success?.IsSuccessStatusCode() == true, Source.Service);
            }
            catch (Exception ex)
            {
                LORVINOR.Utilities.Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<bool>(false, Source.Service, ex, null);
            }
        }



        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<BffPerkPersonalization>> GetPerkPersonalizationAsync()
        {
            try
            {
                var success = await AuthenticatedMobileService?.GetPerkPersonalizationAsync().LogGALDALINResponse();
                return new GALDALINServicesResponse<BffPerkPersonalization>(success?.Result, Source.Service);
            }
            catch (Exception ex)
            {
                LORVINOR.Utilities.Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<BffPerkPersonalization>(null, Source.Service, ex, null);
            }

        }
        #endregion Perk APIs
        #region Fetch APIs

        private async Task<GALDALINServicesResponse<BffPerks>> FetchPerks(bool includePersonalization, IEnumerable<string> openedFeatureFlags)
        {
            try
            {
                var success = await AuthenticatedMobileService?.GetPerksAsync(includePersonalization, openedFeatureFlags).LogGALDALINResponse();
                return new GALDALINServicesResponse<BffPerks>(success?.Result, Source.Service);
            }
            catch (Exception ex)
            {
                LORVINOR.Utilities.Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<BffPerks>(null, Source.Service, ex, null);
            }
        }

        #endregion Fetch APIs

        #region Membership APIs


        /// <summary>
        /// Fetches the member's agreement info.
        /// </summary>
        /// <returns>The agreement info fetch task.</returns>
        public async Task<GALDALINServicesResponse<AgreementInformation>> GetAgreementInfoAsync()
        {
            var response = (await AuthenticatedMobileService?.GetAgreementInformationAsync()).LogGALDALINResponse();
            return new GALDALINServicesResponse<AgreementInformation>(response?.Result);
        }


        /// <summary>
        /// Fetches the member's billing info.
        /// </summary>
        /// <returns>The billing info fetch task.</returns>
        async Task<BillingInfoDetails> GetBillingInformationAsync()
        {
            var response = (await CdeHostedMobileService?.GetBillingInformationAsync()).LogGALDALINResponse();
            return response?.Result;
        }

        /// <summary>
        /// Fetches the Subscription Configuration info.
        /// </summary>
        /// <returns>The Subscription Configuration info fetch task.</returns>
        async Task<ObservableCollection<SubscriptionConfiguration>> GetSubscriptionConfigurationAsync()
        {
            var response = (await AuthenticatedMobileService?.GetSubscriptionConfigurationAsync()).LogGALDALINResponse();
            return response?.Result;
        }
 
        #endregion Membership APIs

        #region Activites APIs


        /// <summary>
        /// Gets the predefined workout, using the cache when possible.
        /// </summary>
        /// <returns>The predefined workout.</returns>
        /// <param name="galdalinWorkoutID">GALDALIN workout I.</param>
        public async Task<GALDALINServicesResponse<PredefinedRoutine>> GetPredefinedWorkout(string galdalinWorkoutID)
        {
            async Task<PredefinedRoutine> fetchTask()
            {
                var response = (await AuthenticatedMobileService.GetWorkoutByIdAsync(galdalinWorkoutID)).LogGALDALINResponse();

                if (!response.Validate())
                    throw new Exception("GetPredefinedWorkout response validation failed.");
                var responseResult = response.Result;
                responseResult.CleanUpData();
                return responseResult.Convert(ThumbnailDescription, StreamingDescription);
            }

            var cachingKey = predefinedWorkoutCacheKeyPrefix;
            cachingKey = cachingKey + "&galdalinWorkoutID=" + galdalinWorkoutID;
            try
            {
                var cachedWorkout = await Dependencies.Caching.Get(MonkeyCacheCaching.GetCacheKey(cachingKey, typeof(PredefinedRoutine), 1), fetchTask,
                    TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.PredefinedWorkoutCachingLifespanInMinutes)),
                    CacheRetrievalMode.UseCache);

                if (cachedWorkout.ResponseStatus != CachingResponse.Status.Error)
                    return new GALDALINServicesResponse<PredefinedRoutine>(cachedWorkout.Data, GALDALINServicesResponse.ConvertSourceEnum(cachedWorkout.ResponseStatus), null, null);

                LORVINOR.Utilities.Logger.Current.Error(cachedWorkout.Error);
                Analytics.Current.TrackException(cachedWorkout.Error);
                return new GALDALINServicesResponse<PredefinedRoutine>(null, GALDALINServicesResponse.Source.Unknown, cachedWorkout.Error, null);
            }
            catch (Exception ex)
            {
                LORVINOR.Utilities.Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<PredefinedRoutine>(null, GALDALINServicesResponse.Source.Unknown, ex, null);
            }
        }

        private readonly string exerciseVideosCacheKeyPrefix = "GALDALIN.Activities.ExerciseVideos";
        private readonly string workoutsCacheKeyPrefix = "GALDALIN.Activities.Workouts";
        private readonly string predefinedWorkoutCacheKeyPrefix = "GALDALIN.Activities.PredefinedWorkout";
        private readonly string sportsCacheKeyPrefix = "GALDALIN.Activities.Sports";
        private readonly string activityHistoryCacheKeyPrefix = "GALDALIN.Activities.LastActivityHistory";

        private readonly string activitySummaryCacheKeyPrefix = "GALDALIN.Activities.LastActivitySummary";
        
        private readonly string liveWorkoutsScheduleCacheKeyPrefix = "GALDALIN.Activities.LiveWorkoutsSchedule";

        #endregion Activites APIs


        #region Single Offer

        private readonly string getSingleOfferCacheKeyPrefix = "GALDALIN.Offer.GetSingleOffer";

        #endregion


        

        #region Referrals

        private readonly string getClubCapacityHistoryCacheKeyPrefix = "GALDALIN.ClubCapacityHistory";


        private readonly string netpulseMigrationUsernamesKey = "MIGRATION_USERNAME_LIST";

        private readonly string getReferralsForUseracheKeyPrefix = "GALDALIN.Loyalty.GetReferralsForUser";
        #endregion


        #region Members


        private readonly string upgradeEligibilityCacheKeyPrefix = "GALDALIN.Membership.UpgradeEligibility";


        private readonly string checkInsHistoryCacheKeyPrefix = "GALDALIN.Membership.CheckInsHistory";


        private readonly string billingHistoryCacheKeyPrefix = "GALDALIN.Membership.BillingHistory";

        private readonly string billingInfoCacheKeyPrefix = "GALDALIN.Membership.BillingInfo";


        public string AgreementInfoCacheKeyPrefix { get; } = "GALDALIN.Membership.AgreementInfo";

        private readonly string upgradableOffersCacheKeyPrefix = "GALDALIN.Membership.UpgradableOffers";

        #endregion Members

        #region Perks

        private readonly string perksDataPrefix = "GALDALIN.Membership.PerksData";
        #endregion
        #region Client Configurations


        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<string>> GetSSOToken()
        {
            var response = await AuthenticatedMobileService?.GenerateSsoTokenAsync().LogGALDALINResponse();
            var result = response?.Result?.SsoToken;

            return new GALDALINServicesResponse<string>(result, Source.Service) { ResponseStatusCode = (HttpStatusCode?)response?.StatusCode };
        }

        #endregion

        #region External Link

        /// <summary>
        /// Gets external link using the GALDALIN.
        /// </summary>
        /// <returns>The converted link.</returns>
        /// <param name="url">The link to convert.</param>
        public async Task<GALDALINServicesResponse<string>> GetExternalLink(string url)
        {
            try
            {
                var response = await AuthenticatedMobileService
                    .ProcessLinkAsync(
                        new DraftDeeplink()
                        {
                            Data = url,
                        });


                if (response is GALDALINResponse finalresponse && finalresponse.StatusCode == (int)HttpStatusCode.OK)
                {
                    return new GALDALINServicesResponse<string>(response.Result.Url, GALDALINServicesResponse.Source.Service);
                }
                else
                {
                    return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Service);
                }



            }
            catch (Exception e)
            {
                Analytics.Current.TrackException(e);
                return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Service, e);
            }



        }
        #endregion
    }
}
