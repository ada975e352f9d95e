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
using LORVINOR.Models.DTO.GALDALIN.Digital;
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

			// Returns true whatever the response holds; failures surface only as exceptions or in
			// the log.
			return true;
		}

		public async Task<ObservableCollection<BffBaseClub>> GetClubs(string lat, string lon, string searchQuery)
		{
			// The coordinates are already strings, so these ToString calls return them unchanged;
			// any decimal separator must be right before they reach this method.
			var response = await AuthenticatedMobileService?.GetClubsAsync(lat: lat.ToString(CultureInfo.InvariantCulture), lon: lon.ToString(CultureInfo.InvariantCulture), searchQuery: searchQuery);
			response?.LogGALDALINResponse();

			// Returns null when the service, the response or its result is missing, so callers
			// must handle a null list.
			return response?.Result?.Clubs;
		}

		/// <summary>
		/// GetClubInfo
		/// </summary>
		public async Task<BffExtendedClub> GetClubInfo(string galdalinClubId, CancellationToken cancellationToken = default)
		{
			// This overload always asks for the club without occupancy and does not pass the
			// cancellation token on.
			var response = (await AuthenticatedMobileService?.GetClubByIdAsync(false, galdalinClubId: galdalinClubId))
			.LogGALDALINResponse();

			return response?.Result;
		}

		/// <summary>
		/// GetClubInfo
		/// </summary>
		public async Task<BffExtendedClub> GetClubInfo(string galdalinClubId, bool? includeOccupancy, CancellationToken cancellationToken = default)
		{
			var response = (await AuthenticatedMobileService?.GetClubByIdAsync(includeOccupancy, galdalinClubId: galdalinClubId))
				.LogGALDALINResponse();

			return response?.Result;
		}

		/// <summary>
		/// Get Home Club
		/// </summary>
		public async Task<BffExtendedClub> GetHomeClub(bool? includeOccupancy, CancellationToken cancellationToken = default)
		{
			// A black-card guest has no membership of their own, so the club id comes from the
			// first program setting's guest details; any null along either chain leaves the id
			// null and the request is still sent.
			var galdalinClubId = Dependencies.UserManager.IsBlackCardGuest ? Dependencies.UserManager.UserDetails?.ProgramsSettings?.FirstOrDefault()?.BlackCardGuestDetails?.GaldalinClubId : Dependencies.UserManager.Membership?.GaldalinClubId;
			try
			{
				var response = (await AuthenticatedMobileService?.GetHomeClubAsync(includeOccupancy, galdalinClubId: galdalinClubId))
				.LogGALDALINResponse();

				// Any exception here, including a null response, is reported to analytics and
				// turns into a null result instead of being thrown.
				return response.Result;
			}
			catch (Exception ex)
			{
				Analytics.Current.TrackException(ex);
			}

			return null;
		}

		public async Task<BffSingleOffer> GetOffer(string galdalinOfferId)
		{
			var response = (await AuthenticatedMobileService?.GetOfferByIDAsync(galdalinOfferId))
				.LogGALDALINResponse();

			return response?.Result;
		}

		public async Task<GALDALINServicesResponse<BffSingleOffer>> GetOfferUsingCache(string galdalinOfferId)
		{
			// Unlike the capacity history lookup, an empty id throws here instead of returning
			// null.
			if (string.IsNullOrEmpty(galdalinOfferId))
			{
				throw new Exception("Offer ID in GetOffer is invalid");
			}

			// The cache key joins the prefix, the offer id and the result type, so each offer is
			// cached apart for the configured number of minutes.
			CachingResponse<BffSingleOffer> cachingResponse = await Dependencies.Caching.Get(
				MonkeyCacheCaching.GetCacheKey($"{getSingleOfferCacheKeyPrefix}{galdalinOfferId}", typeof(BffSingleOffer)),
				() => GetOffer(galdalinOfferId),
				TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.GetSingleOfferCachingLifespanInMinutes)));

			// On a cache error, no data is returned and the source is reported as Cache along with
			// the error.
			GALDALINServicesResponse<BffSingleOffer> response =
				cachingResponse.ResponseStatus != CachingResponse.Status.Error ?
				new GALDALINServicesResponse<BffSingleOffer>(cachingResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(cachingResponse.ResponseStatus)) :
				new GALDALINServicesResponse<BffSingleOffer>(sourceType: GALDALINServicesResponse.Source.Cache, error: cachingResponse.Error);

			return response;
		}

		public async Task<BffClubCapacityHistoryResponse> GetClubCapacityHistoryAsync(string galdalinClubId)
		{
			var response = (await AuthenticatedMobileService?.GetClubCapacityHistoryAsync(galdalinClubId))
				.LogGALDALINResponse();

			return response?.Result;
		}

		public async Task<GALDALINServicesResponse<BffClubCapacityHistoryResponse>> GetClubCapacityHistoryAsyncUsingCache(string galdalinClubId)
		{
			// An empty id is reported to analytics and yields null, not a response object, so
			// callers must check for null.
			if (string.IsNullOrEmpty(galdalinClubId))
			{
				Analytics.Current.TrackException(new Exception("Club ID is invalid"));
				return null;
			}

			CachingResponse<BffClubCapacityHistoryResponse> cachingResponse = await Dependencies.Caching.Get(
				key: MonkeyCacheCaching.GetCacheKey($"{getClubCapacityHistoryCacheKeyPrefix}{galdalinClubId}", typeof(BffClubCapacityHistoryResponse)),
				retrieveFunc: () => GetClubCapacityHistoryAsync(galdalinClubId),
				expiresIn: TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.GetClubCapacityHistoryCachingLifespanInMinutes)));

			GALDALINServicesResponse<BffClubCapacityHistoryResponse> response =
				cachingResponse.ResponseStatus != CachingResponse.Status.Error ?
				new GALDALINServicesResponse<BffClubCapacityHistoryResponse>(cachingResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(cachingResponse.ResponseStatus)) :
				new GALDALINServicesResponse<BffClubCapacityHistoryResponse>(sourceType: GALDALINServicesResponse.Source.Cache, error: cachingResponse.Error);

			return response;
		}
	}
}
