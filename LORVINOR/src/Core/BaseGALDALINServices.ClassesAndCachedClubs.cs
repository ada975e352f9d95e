/*
 * Offers class unenrollment, home-club lookup, and cached reads of single offers and club capacity
 * history for this service class. Both cached reads follow the same path. They build a cache key
 * from a prefix plus the id and hand the cache a fetch delegate that calls the uncached service
 * method. The lifetime comes from configuration in minutes. The cache outcome is then wrapped in a
 * GALDALINServicesResponse.
 */
using Analytics = Microsoft.AppCenter.Analytics.Analytics;
using AppCenter = Microsoft.AppCenter.AppCenter;
using Crashes = Microsoft.AppCenter.Crashes.Crashes;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Security.Cryptography;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using LORVINOR.Models.DTO.GALDALIN;
using System.Globalization;
using SupportTicketResponse = LORVINOR.Models.DTO.GALDALIN.MobileService.SupportTicketResponse;

namespace LORVINOR.Core
{
	public abstract partial class BaseGALDALINServices : IPFX
	{
		public async Task<bool> UnEnrollInClass(string galdalinClubId, string abcEventId, string galdalinMembershipId, CancellationToken cancellationToken = default)
		{
			var userResponse = (await AuthenticatedMobileService?.UnenrollClubAsync(galdalinClubId: galdalinClubId, new GALDALINEventEnrollment { AbcEventId = abcEventId, GaldalinMembershipId = galdalinMembershipId }, cancellationToken))
				.LogGALDALINResponse();

			// The result is true once the call and logging complete; the response content does not
			// change it.
			return true;
		}

		/// <summary>
		/// Get Home Club
		/// </summary>
		public async Task<BffExtendedClub> GetHomeClub(bool? includeOccupancy, CancellationToken cancellationToken = default)
		{
			// Black Card guests take the club from the first program setting's guest details, and
			// everyone else from their membership. Any missing link in the chain yields a null
			// club id, which is passed on as is.
			var galdalinClubId = Dependencies.UserManager.IsBlackCardGuest ? Dependencies.UserManager.UserDetails?.ProgramsSettings?.FirstOrDefault()?.BlackCardGuestDetails?.GaldalinClubId : Dependencies.UserManager.Membership?.GaldalinClubId;
			try
			{
				var response = (await AuthenticatedMobileService?.GetHomeClubAsync(includeOccupancy, galdalinClubId: galdalinClubId))
				.LogGALDALINResponse();

				return response.Result;
			}
			catch (Exception ex)
			{
				// Failures are only tracked, so callers get null instead of an exception.
				Analytics.Current.TrackException(ex);
			}

			return null;
		}

		public async Task<GALDALINServicesResponse<BffSingleOffer>> GetOfferUsingCache(string galdalinOfferId)
		{
			// A null or empty id throws here, whereas the capacity-history method below returns
			// null.
			if (string.IsNullOrEmpty(galdalinOfferId))
			{
				throw new Exception("Offer ID in GetOffer is invalid");
			}

			// The lifespan setting is in minutes, so a value of 15 gives entries a 15-minute
			// expiry.
			CachingResponse<BffSingleOffer> cachingResponse = await Dependencies.Caching.Get(
				MonkeyCacheCaching.GetCacheKey($"{getSingleOfferCacheKeyPrefix}{galdalinOfferId}", typeof(BffSingleOffer), 1),
				async () => (await GetOffer(galdalinOfferId))?.Result,
				TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.GetSingleOfferCachingLifespanInMinutes)));

			// On a cache error the response carries no data, reports Cache as its source, and
			// keeps the cache's error.
			GALDALINServicesResponse<BffSingleOffer> response =
				cachingResponse.ResponseStatus != CachingResponse.Status.Error ?
				new GALDALINServicesResponse<BffSingleOffer>(cachingResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(cachingResponse.ResponseStatus)) :
				new GALDALINServicesResponse<BffSingleOffer>(source: GALDALINServicesResponse.Source.Cache, error: cachingResponse.Error);

			return response;
		}

		public async Task<GALDALINServicesResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsyncUsingCache(string galdalinClubId)
		{
			// An invalid id is tracked and returns null rather than a response object, so callers
			// must check for null.
			if (string.IsNullOrEmpty(galdalinClubId))
			{
				Analytics.Current.TrackException(new Exception("Club ID is invalid"));
				return null;
			}

			CachingResponse<BffClubCapacityHistoryResponse> cachingResponse = await Dependencies.Caching.Get(
				key: MonkeyCacheCaching.GetCacheKey($"{getClubCapacityHistoryCacheKeyPrefix}{galdalinClubId}", typeof(BffClubCapacityHistoryResponse), 1),
				fetchFunction: async () => (await GetClubCapacityHistoryAsync(galdalinClubId))?.Result,
				expireIn: TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.GetClubCapacityHistoryCachingLifespanInMinutes)));

			// Any non-error status is converted into a response source and kept with the cached
			// data.
			GALDALINServicesResponse<BffClubCapacityHistoryResponse> response =
				cachingResponse.ResponseStatus != CachingResponse.Status.Error ?
				new GALDALINServicesResponse<BffClubCapacityHistoryResponse>(cachingResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(cachingResponse.ResponseStatus)) :
				new GALDALINServicesResponse<BffClubCapacityHistoryResponse>(source: GALDALINServicesResponse.Source.Cache, error: cachingResponse.Error);

			return response;
		}
	}
}
