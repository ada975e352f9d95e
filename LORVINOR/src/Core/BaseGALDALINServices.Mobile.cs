/*
 * Holds two mobile-service operations. The first builds a support ticket from the request, the
 * signed-in user's profile, device and app details, the push token and serialized metadata, and
 * reports success only on a 201 reply. The second reads referrals through the caching layer. It
 * hands back cached data first and then fetches fresh data, which arrives through the supplied
 * callback. When the service has no referrals for the user yet, they are created and the fetch is
 * tried again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.LoyaltyService;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using Newtonsoft.Json;

using Xamarin.Essentials;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices : IPFX
    {
        public async Task<bool> SubmitSupportRequest(SupportRequest supportRequest)
        {
            try
            {
                var ticketRequest = new SupportTicketRequest();
                ticketRequest.ConvertFrom(supportRequest);

                // The user manager, the user details and every nested object may be null. The ?.
                // chains leave those ticket fields null, and the ticket is still sent.
                var userDetails = Dependencies.UserManager?.UserDetails;

                ticketRequest.PFXID = userDetails?.User?.GaldalinUserId;
                ticketRequest.Barcode = userDetails?.GetMembership()?.AbcBarcode;
                ticketRequest.Address1 = userDetails?.User?.MemberDetails?.Address?.AddressLine1;
                ticketRequest.Address2 = userDetails?.User?.MemberDetails?.Address?.AddressLine2;
                ticketRequest.Zip = userDetails?.User?.MemberDetails?.Address?.ZipCode;
                ticketRequest.City = userDetails?.User?.MemberDetails?.Address?.City;
                ticketRequest.State = userDetails?.User?.MemberDetails?.Address?.State;
                ticketRequest.HomeClub = userDetails?.GetMembership()?.GaldalinClubId;
                // When DigitalExperience has no value, GetValueOrDefault gives the type's default
                // before ToString. When there is no membership, the whole expression is null.
                ticketRequest.MembershipType = userDetails?.GetMembership()?.DigitalExperience.GetValueOrDefault().ToString();

                // The device manufacturer, model and OS version are packed into one labelled
                // string.
                ticketRequest.PhoneModel = $"Manufacturer: {DeviceInfo.Manufacturer} Model: {DeviceInfo.Model} Version: {DeviceInfo.VersionString}";
                ticketRequest.AppVersion = $"{AppInfo.VersionString} Build: {AppInfo.BuildString}";


                ticketRequest.IidToken = Plugin.PushNotification.CrossPushNotification.Current.Token;


                // HiddenMetadata is sent as a JSON string; when it is absent, Metadata stays null.
                ticketRequest.Metadata = supportRequest.HiddenMetadata != null ? JsonConvert.SerializeObject(supportRequest.HiddenMetadata) : null;

                var response = await UnauthenticatedMobileService.CreateTicketAsync(ticketRequest);

                // Only 201 Created counts as success. Any other status returns false, and any
                // exception is logged and also returns false.
                return response.StatusCode == 201;
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex, null);
                return false;
            }
        }

        public async Task<GALDALINServicesResponse<ReferralResponse>> GetReferralsForUserWithCache(bool? autoReset, Action<CachingResponse<ReferralResponse>> referralFetchCompleted)
        {
            // The cache key is built from this prefix, the ReferralResponse type and the number 1.
            var cacheKeyPrefix = this.getReferralsForUseracheKeyPrefix;
            var referralsCacheResponse = await Dependencies.Caching.Get<ReferralResponse>(
                MonkeyCacheCaching.GetCacheKey(cacheKeyPrefix, typeof(ReferralResponse), 1),
                async () =>
                {
                    GALDALINResponse<UserReferrals> result;
                    try
                    {
                        result = await AuthenticatedMobileService.GetUserReferralsAsync(autoReset);
                    }
                    catch (GALDALINException exception) when (exception.StatusCode == 404)
                    {
                        // A 404 on the first fetch is treated as the user having no referrals yet.
                        // They are created and then fetched once more; a second 404 is not caught
                        // here.
                        await AuthenticatedMobileService.CreateReferralsForUserAsync();
                        result = await AuthenticatedMobileService.GetUserReferralsAsync(autoReset);
                    }

                    // A null reply or result gives null cache data instead of an exception.
                    return result?.Result?.Convert();
                },
                TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.GetReferralsForUserCachingLifespanInMinutes)),
                CacheRetrievalMode.FetchAsyncAfterUsingCache,
                CacheSaveMode.Save,
                referralFetchCompleted,
                true);

            // An error status returns default data tagged as Cache, with the error attached.
            // Otherwise the data is returned, and ConvertSourceEnum maps the cache status to a
            // source.
            if (referralsCacheResponse.ResponseStatus == CachingResponse.Status.Error)
            {
                return new GALDALINServicesResponse<ReferralResponse>(default, GALDALINServicesResponse.Source.Cache, referralsCacheResponse.Error);
            }
            else
            {
                return new GALDALINServicesResponse<ReferralResponse>(referralsCacheResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(referralsCacheResponse.ResponseStatus));
            }
        }
    }
}
