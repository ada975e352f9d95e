/*
 * Profile reads and writes, deep-link conversion, wearable sync, global settings and the guest
 * list all go through the authenticated mobile service. GetProfile tries a live fetch and caches
 * it. If the fetch fails or returns a non-200 status, it falls back to the cached profile.
 * UpdateProfile starts from the cached profile and merges in the supplied values. It sends a
 * server update only when height, weight, experience or goal is given, then writes the merged
 * model back to the cache. Most methods log or track exceptions instead of rethrowing;
 * GetBlackCardGuests has no catch.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.ActivitiesService;
using TinyIoC;

using LORVINOR.Models;
using LORVINOR.Models.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Xamarin.Forms;
using Environment = LORVINOR.Core.Environment;
using MemberProfile = LORVINOR.Models.MemberProfile;
using MobileService = LORVINOR.Models.DTO.GALDALIN.MobileService;
using GALDALIN = LORVINOR.Models.DTO.GALDALIN.MobileService;
using System.Collections.Generic;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices : IPFX
    {
        /// <summary>
        /// With fromCacheOnly the network is skipped entirely; otherwise every path that is not a
        /// 200 with a response falls back to TryLoadProfileFromCache.
        /// </summary>
        public async Task<GALDALINServicesResponse<MemberProfile>> GetProfile(bool fromCacheOnly = false)
        {
            try
            {
                GALDALINResponse<BffProfile> response;

                if (fromCacheOnly)
                    return TryLoadProfileFromCache();

                response = (await AuthenticatedMobileService.GetProfileAsync()).LogGALDALINResponse();

                // The null-conditional makes a null response take the cache fallback as well.
                if (response?.StatusCode == 200)
                {
                    // USE LIVE DATA
                    var profile = response.Result.Convert();

                    // Caching here means later fromCacheOnly reads, including the one
                    // UpdateProfile starts with, see this fetched profile.
                    ProfileCachingService.SaveMemberProfile(profile);

                    return new GALDALINServicesResponse<MemberProfile>(profile);
                }

                return TryLoadProfileFromCache();
            }
            catch (GALDALINException galdalinEx)
            {
                // A 404 is only logged as an error; any other status code is sent to analytics.
                if (galdalinEx.StatusCode != 404)
                    Analytics.Current.TrackException(galdalinEx);
                else
                    Logger.Current.Error(galdalinEx);

                galdalinEx.Data[Analytics.PropertyKeys.FromCacheOnly] = fromCacheOnly.ToString();

                return TryLoadProfileFromCache();
            }
            catch (Exception ex)
            {
                Analytics.Current.TrackException(ex);

                ex.Data[Analytics.PropertyKeys.FromCacheOnly] = fromCacheOnly.ToString();

                return TryLoadProfileFromCache();
            }
        }

        /// <summary>
        /// A null argument means keep the existing value. Units follow their value: passing weight
        /// 70 without weightUnit stores Pound, while passing only weightUnit changes nothing.
        /// </summary>
        public async Task UpdateProfile(double? height = null,
                                        double? weight = null,
                                        MemberProfile.FitnessGoals? fitnessGoal = null,
                                        MemberProfile.FitnessExperiences? fitnessExperience = null,
                                        MemberProfile.WeightUnits weightUnit = MemberProfile.WeightUnits.Pound,
                                        MemberProfile.HeightUnits heightUnit = MemberProfile.HeightUnits.Inch,
                                        byte[] profilePicture = null)
        {
            // Reads the cache only, never the network; an empty cache starts from a blank profile.
            var model = (await GetProfile(true)).Result ?? new MemberProfile();

            model.Height = height ?? model.Height;
            model.Weight = weight ?? model.Weight;
            model.FitnessGoal = fitnessGoal ?? model.FitnessGoal;
            model.FitnessExperience = fitnessExperience ?? model.FitnessExperience;

            // Example: weight 70 with weightUnit Kilogram sets both fields; weight null with
            // weightUnit Kilogram keeps the old unit.
            model.WeightUnit = weight.HasValue ? weightUnit : model.WeightUnit;
            model.HeightUnit = height.HasValue ? heightUnit : model.HeightUnit;
            // The picture is merged into the cached model only; the request built below carries no
            // picture.
            model.ProfilePicture = profilePicture ?? model.ProfilePicture;

            BffProfile request = null;

            try
            {
                GALDALINResponse response;

                // Only these four arguments trigger a server call, so picture-only or unit-only
                // changes stay local.
                if (height.HasValue ||
                    weight.HasValue ||
                    fitnessExperience.HasValue ||
                    fitnessGoal.HasValue)
                {
                    // Height and Weight are sent only when passed in this call. Experience and
                    // goal come from the merged model, so stored values are resent. The (int?)
                    // cast truncates, so 70.9 becomes 70.
                    request = new BffProfile
                    {
                        Height = height is null
                                ? null
                                : new LORVINOR.Models.DTO.GALDALIN.MobileService.Height { Unit = model.HeightUnit.ToGALDALINHeightUnit(), Value = (int?)model.Height },

                        Weight = weight is null
                                ? null
                                : new LORVINOR.Models.DTO.GALDALIN.MobileService.Weight { Unit = model.WeightUnit.ToGALDALINWeightUnit(), Value = (int?)model.Weight },

                        ExperienceLevel = model.FitnessExperience?.ToGALDALINExperienceLevel(),

                        FitnessGoal = model.FitnessGoal?.ToGALDALINFitnessGoal()
                    };

                    response = (await AuthenticatedMobileService.UpdateProfileAsync(request))
                    .LogGALDALINResponse();

                    // Clearing predefined workouts and raising ProfileDataChanged happen only when
                    // UpdateProfileAsync did not throw.
                    await ClearPredefinedWorkouts();

                    ProfileDataChanged?.Invoke(this, model);
                }
            }
            catch (GALDALINException ex) when (ex.StatusCode == 404)
            {
                Logger.Current.Error(ex);

                // A 404 from the update sends the same request to CreateProfileAsync instead.
                await CreateProfileAsync(request);
            }
            catch (GALDALINException ex)
            {
                Analytics.Current.TrackException(ex);
            }

            // The merged model is cached even when the server update failed with a
            // GALDALINException.
            ProfileCachingService.SaveMemberProfile(model);
        }

        /// <summary>
        /// On any exception this returns null rather than a wrapped error response, so callers must
        /// check for null.
        /// </summary>
        public async Task<GALDALINServicesResponse<MobileService.ConvertedDeeplink>> ConvertDeepLinkAsync(string deepLink, MobileService.UrlCategory deepLinkCategory)
        {
            try
            {
                var responseObject = (await AuthenticatedMobileService.ProcessLinkAsync(new MobileService.DraftDeeplink
                {
                    Data = deepLink,
                    Category = deepLinkCategory
                })).LogGALDALINResponse();

                // Wraps the result without checking the status code.
                return new GALDALINServicesResponse<MobileService.ConvertedDeeplink>(responseObject.Result);
            }
            catch(Exception ex)
            {
                Logger.Current.Error(ex);

                Analytics.Current.TrackException(ex);

                return null;
            }
        }
        
        /// <summary>
        /// Sends height and weight to the sync endpoint, tagged with the data source type mapped
        /// from the wearable; failures are logged and tracked but not reported to the caller.
        /// </summary>
        public async Task SyncExternalIntegrationProfileData(WearableKey wearableType, MobileService.Height height, MobileService.Weight weight)
        {
            try
            {
                var syncResponse = (await AuthenticatedMobileService.SyncAsync(new MobileService.HealthKitIntegration
                {
                    DatasourceType = IntegrationDataSourceType(wearableType),
                    SyncPayload = new MobileService.ProfilePayload
                    {
                        Height = height,
                        Weight = weight
                    }
                })).LogGALDALINResponse();
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);

                Analytics.Current.TrackException(ex);
            }
        }
        
        /// <summary>
        /// Duration is truncated to whole seconds, so 90.7 seconds is sent as 90.
        /// </summary>
        public async Task SyncExternalIntegrationActivity(WearableKey wearableType, WearableActivity activity)
        {
            try
            {
                var syncResponse = (await AuthenticatedMobileService.SyncAsync(new MobileService.HealthKitIntegration
                {
                    DatasourceType = IntegrationDataSourceType(wearableType),
                    SyncPayload = new MobileService.ActivityPayload
                    {
                        ActivityName = activity.Sport,
                        AppBundle = activity.AppBundle,
                        AppId = activity.Udid,
                        Date = activity.Date,
                        CaloriesBurned = activity.Calories,
                        DurationInSeconds = (int)activity.Duration.TotalSeconds
                    }
                })).LogGALDALINResponse();
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);

                Analytics.Current.TrackException(ex);
            }
        }

        public async Task<GALDALINServicesResponse<AppGlobalSettingsResponse>> GetAppGlobalSettings()
        {
            try
            {
                var response = (await AuthenticatedMobileService.GetGlobalSettingsAsync()).LogGALDALINResponse();

                // The empty response is returned only when the status is non-200 and the result is
                // null at the same time. A non-200 response with a body is still wrapped, and so
                // is a 200 response with a null result.
                if(response.StatusCode != 200 && response.Result == null)
                    return new GALDALINServicesResponse<AppGlobalSettingsResponse>(null, GALDALINServicesResponse.Source.Unknown);

                return new GALDALINServicesResponse<AppGlobalSettingsResponse>(new AppGlobalSettingsResponse(response.Result));
            }
            catch(Exception ex)
            {
                Logger.Current.Error(ex);

                Analytics.Current.TrackException(ex);

                return new GALDALINServicesResponse<AppGlobalSettingsResponse>(null, GALDALINServicesResponse.Source.Unknown, ex);
            }
        }
        
        /// <summary>
        /// With no try/catch, any exception from the call or from AssertStatusCode reaches the
        /// caller.
        /// </summary>
        public async Task<GALDALINServicesResponse<List<BlackCardGuestModel>>> GetBlackCardGuests()
        {
            var response = (await AuthenticatedMobileService.GetGuestListAsync()).LogGALDALINResponse().AssertStatusCode(200);

            // If Result is null, the ?. short-circuits the whole Select/ToList chain, so the
            // wrapped list is null rather than empty.
            return new GALDALINServicesResponse<List<BlackCardGuestModel>>(response.Result?.Select(x => new BlackCardGuestModel() { GaldalinUserId = x.UserId, FirstName = x.GivenName, LastName = x.FamilyName }).ToList());

        }
    }
}
