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
using LORVINOR.Models.RequestParameter;
using LORVINOR.Utilities.Models;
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
using Xamarin.Forms.Maps;
using static LORVINOR.Constants;
using System.IO;
using System.Security.Cryptography;
using Xamarin.Forms;
using MethodDecorator.Fody.Interfaces;
using LORVINOR.OSDepend;

#if (TEST)
using TT = LORVINOR.Tests.TestTools;
#endif


namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices : IPFX
    {
        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>> GetListOfUpgradableOffersAsync(ObservableCollection<string> offerIds)
        {
            try
            {
                List<Task<GALDALINResponse<BffSingleOffer>>> singleOfferTasks = new List<Task<GALDALINResponse<BffSingleOffer>>>();
                foreach (var galdalinOfferId in offerIds)
                    singleOfferTasks.Add(AuthenticatedMobileService?.GetSingleOfferAsync(galdalinOfferId));

                var responses = await Task.WhenAll(singleOfferTasks);

                var status = GALDALINResponseExtensions.GetStatusFromResponses(responses);

                var success = responses.Where(t => t.IsSuccess()).ToList();

                ObservableCollection<BffSingleOffer> result = new ObservableCollection<BffSingleOffer>();
                success.ForEach(el => result.Add(el.Result));

                return new GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>(result, GALDALINServicesResponse.Source.Service, null, null);
            }
            catch (Exception ex)
            {
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>(null, GALDALINServicesResponse.Source.Service, null);
            }
        }

        [MethodCallInterceptor(OnEntryLogPrefix = "GALDALIN API Request sent:")]
        public async Task<GALDALINServicesResponse<Stream>> GenerateAgreementPreviewAsync(string galdalinOfferId)
        {
            try
            {
                var response = await AuthenticatedMobileService?.GenerateAgreementPreviewAsync(galdalinOfferId);

                var result = GALDALINResponseExtensions.LogGALDALINResponse(response, Source);

                if (result != null && ((GALDALINResponse)result).StatusCode == (int)HttpStatusCode.OK)
                {
                    var plainTextStream = new MemoryStream();
                    byte[] last16Bytes = new byte[AES256GCMEncryptionTool.NONCE_LEN_BS];
                    result.Result.Stream.Seek(-last16Bytes.Length, SeekOrigin.End);
                    result.Result.Stream.Read(last16Bytes, 0, last16Bytes.Length);

                    AES256GCMEncryptionTool.DecryptGCM(
                        result.Result.Stream, 
                        last16Bytes, plainTextStream,
                        InMemorySecurityServices.GetEntry(LORVINOR.Constants.GALDALIN_CONFIG_KEY_AES_GCM_KEY_VERSION), 
                        InMemorySecurityServices.GetEntryAsBytes(LORVINOR.Constants.GALDALIN_CONFIG_KEY_AES_GCM_KEY),
                        InMemorySecurityServices.GetEntry(LORVINOR.Constants.GALDALIN_CONFIG_KEY_AES_GCM_SALT)
                        );

                    plainTextStream.Position = 0;
                    GALDALINServicesResponse<Stream> successResult = new GALDALINServicesResponse<Stream>(plainTextStream, GALDALINServicesResponse.Source.Service, null, null);
                    return successResult;
                }
                else
                {
                    var successResult = new GALDALINServicesResponse<Stream>(null, GALDALINServicesResponse.Source.Service, null, result);
                    return successResult;
                }

            }
            catch (TaskCanceledException ex)
            {
                LORVINOR.Utilities.Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<Stream>(null, GALDALINServicesResponse.Source.Service, ex, null);
            }
            catch (Exception ex)
            {
                LORVINOR.Utilities.Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<Stream>(null, GALDALINServicesResponse.Source.Unknown, ex, null);
            }

        }

        #region Perk APIs


        [MethodCallInterceptor]
        public async Task<GALDALINServicesResponse<BffPerks>> GetPerks(bool includePersonalization, IEnumerable<string> openedFeatureFlags)
        {
            try
            {
                System.Func<Task<BffPerks>> fetchTask = async () =>
                {
                    var success = await AuthenticatedMobileService?.GetPerksAsync(includePersonalization, openedFeatureFlags)
                        .LogGALDALINResponse(Source);
                    return success.ValidateInBff() ? success.Result : throw new Exception("Get perks response validation failed.");
                };

                var cachedPerks = await Dependencies.Caching.Get(GetPerksCacheKey, fetchTask,
                    TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.CachingLifespanInMin.PerksData)),
                    CacheRetrievalMode.CacheOnly);

                if (cachedPerks.ResponseStatus != CachingResponse.Status.Error)
                    return new GALDALINServicesResponse<BffPerks>(cachedPerks.Data, cachedPerks.ConvertCachingStatus());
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
                return MonkeyCacheCaching.GetCacheKey(perksDataPrefix, typeof(BffPerks));
            }
        }

        public bool IsPerksCacheExpired()
        {
            var mcr = Dependencies.Caching.IsExpired(GetPerksCacheKey);
            return mcr;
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
                var success = await AuthenticatedMobileService?.SendPerkLastSeenAsync().LogGALDALINResponse(Source);
                return new GALDALINServicesResponse<bool>(success?.IsSuccess() == true, Source);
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
                var success = await AuthenticatedMobileService?.GetPerkPersonalizationAsync().LogGALDALINResponse(Source);
                return new GALDALINServicesResponse<BffPerkPersonalization>(success?.Result, Source);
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


        /// <summary>
        /// Gets Sport workouts.
        /// </summary>
        /// <returns>The sports.</returns>
        async Task<List<Sport>> GetSportsDefinitions()
        {
            var response = (await AuthenticatedMobileService.GetSportsWorkoutsAsync(null)).LogGALDALINResponse();

            if (!response.Validate())
                throw new Exception("GetSportsDefinitions response validation failed.");

            var responseResult = response.Result;
            return responseResult.Convert();
        }


        /// <summary>
        /// Gets the exercise videos from GALDALIN endpoint.
        /// </summary>
        /// <returns>The exercise videos.</returns>
        async Task<List<ExerciseVideo>> GetExerciseVideos()
        {
            var response = (await AuthenticatedMobileService.GetExercisesAsync()).LogGALDALINResponse();

            if (!response.Validate())
                throw new Exception("GetExercises response validation failed.");

            var responseResult = response.Result;
            return responseResult.Convert(ThumbnailDescription, StreamingDescription);
        }

        #endregion Fetch APIs

        #region Membership APIs


        /// <summary>
        /// Fetches the member's agreement info.
        /// </summary>
        /// <returns>The agreement info fetch task.</returns>
        async Task<AgreementInformation> GetAgreementInfoAsync()
        {
            var response = (await AuthenticatedMobileService?.GetAgreementInformationAsync()).LogGALDALINResponse();
            return response?.Result;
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
        private async Task<GALDALINServicesResponse<PredefinedRoutine>> GetPredefinedWorkout(string galdalinWorkoutID)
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
                var cachedWorkout = await Dependencies.Caching.Get(MonkeyCacheCaching.GetCacheKey(cachingKey, typeof(PredefinedRoutine)), fetchTask,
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
            var response = await AuthenticatedMobileService?.GetSSOTokenAsync().LogGALDALINResponse(Source);
            var result = response?.Result?.Token;

            return new GALDALINServicesResponse<string>(result, Source, response?.Exception, response);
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
