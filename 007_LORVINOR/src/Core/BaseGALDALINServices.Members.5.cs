using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Models.DTO.GALDALIN.Perks;
using LORVINOR.Utilities;

using PFPFXMobileService = LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
  public abstract partial class BaseGALDALINServices : IPFX
  {
    public async Task<UpgradeEligibilityResponse> GetUserUpgradeEligibility()
    {
      // A missing user manager, membership or membership id all end in the same 404 exception.
      var membership = Dependencies.UserManager?.Membership;
      if (membership == null || string.IsNullOrEmpty(membership.GaldalinMembershipId))
      {
        // This is thrown to the caller, unlike the other methods here, which wrap errors in a
        // response.
        throw new GALDALINException("User does not have membership", 404);
      }

      var response = (await AuthenticatedMobileService.VerifyEligibilityAsync(membership.GaldalinMembershipId)).LogGALDALINResponse();
      return response?.Result?.Convert();
    }

    public async Task<GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>> GetListOfUpgradableOffersAsync(ObservableCollection<string> offerIds)
    {
      try
      {
        // Each id is joined into the cache key, so order matters: ["a","b"] gives "a&offerIds=b",
        // and ["b","a"] gives a separate entry. An empty list yields an empty string, while null
        // makes string.Join throw, which the catch below turns into a Service error.
        var queryString = string.Join("&offerIds=", offerIds as IEnumerable<string>);
        var cacheKey = $"{upgradableOffersCacheKeyPrefix}_{queryString}";
        var retrieveResponse = await Dependencies.Caching.Get(
                                MonkeyCacheCaching.GetCacheKey(cacheKey, typeof(ObservableCollection<BffSingleOffer>), 1),
                                new Func<Task<ObservableCollection<BffSingleOffer>>>(async () =>
                                {
                                  var innerResponse = (await AuthenticatedMobileService.GetListOfUpgradableOffersAsync(new BffUpgradableOffersListRequest { OfferIds = offerIds })).LogGALDALINResponse();
                                  return innerResponse?.Result;
                                }),
                                TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.ListOfUpgradableOffersCachingLifespanInMinutes)),
                                CacheRetrievalMode.UseCache,
                                CacheSaveMode.Save);

        // A caching failure is reported with Source.Cache and the cache error. Otherwise the
        // caching status is mapped to a response source.
        return (retrieveResponse.ResponseStatus != CachingResponse.Status.Error)
          ? new GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>(retrieveResponse.Data, retrieveResponse.ResponseStatus.ConvertSourceEnum())
          : new GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>(null, GALDALINServicesResponse.Source.Cache, retrieveResponse.Error);
      }
      catch (Exception e)
      {
        // Exceptions are tracked and returned, never rethrown, so callers must check the response
        // for an error.
        Analytics.Current.TrackException(e);
        return new GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>(null, GALDALINServicesResponse.Source.Service, e);
      }
    }

    public async Task<GALDALINServicesResponse<PFPFXMobileService.BffPerks>> GetPerks(bool includePersonalization = false, IEnumerable<string> openedFeatureFlags = null)
    {
      try
      {
        // The cache key does not depend on includePersonalization or openedFeatureFlags. A cached
        // entry is returned whichever arguments are passed, and they only take effect when the
        // fetch delegate runs.
        var retrieveResponse = await Dependencies.Caching.Get<PFPFXMobileService.BffPerks>(
                                GetPerksCacheKey,
                                new Func<Task<PFPFXMobileService.BffPerks>>(async () =>
                                {
                                  var response = (await AuthenticatedMobileService?.GetPerksAsync(includePersonalization, openedFeatureFlags)).LogGALDALINResponse();
                                  return response?.Result;
                                }),
                                TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.PerksDataCachingLifespanInMinutes)),
                                CacheRetrievalMode.FetchAsyncAfterExpiredCache,
                                CacheSaveMode.Save);

        return (retrieveResponse?.ResponseStatus != CachingResponse.Status.Error)
          ? new GALDALINServicesResponse<PFPFXMobileService.BffPerks>(retrieveResponse.Data, retrieveResponse.ResponseStatus.ConvertSourceEnum())
          : new GALDALINServicesResponse<PFPFXMobileService.BffPerks>(null, GALDALINServicesResponse.Source.Service, retrieveResponse.Error);
      }
      catch (Exception e)
      {
        Analytics.Current.TrackException(e);
        return new GALDALINServicesResponse<PFPFXMobileService.BffPerks>(null, GALDALINServicesResponse.Source.Service, e);
      }
    }

    public async Task<GALDALINServicesResponse<bool>> SendPerkLastSeenAsync()
    {
      try
      {
        // DateTime.Now is local device time, not UTC.
        var perkItem = new LORVINOR.Models.DTO.GALDALIN.MobileService.PerkLastSeen { LastSeenDate = DateTime.Now };
        if ((await AuthenticatedMobileService.SendPerkLastSeenAsync(perkItem)).LogGALDALINResponse().IsSuccessStatusCode())
        {
          return new GALDALINServicesResponse<bool>(true);
        }
      }
      catch (Exception e)
      {
        Analytics.Current.TrackException(e);
        return new GALDALINServicesResponse<bool>(false, GALDALINServicesResponse.Source.Service, e);
      }
      // A non-success status returns false with no error attached, unlike an exception, which
      // carries it.
      return new GALDALINServicesResponse<bool>(false);
    }

    public async Task<GALDALINServicesResponse<string>> GenerateSsoLink()
    {
      try
      {
        var response = await AuthenticatedMobileService.GenerateSsoTokenAsync();

        // Only 201 Created counts as success. Any other status, including other 2xx codes, gives a
        // null token without an error.
        if (response != null && response.StatusCode == (int)System.Net.HttpStatusCode.Created)
        {
          return new GALDALINServicesResponse<string>(response.Result.SsoToken);
        }
        else
        {
          return new GALDALINServicesResponse<string>(null);
        }
      }
      catch (Exception e)
      {
        Analytics.Current.TrackException(e);
        return new GALDALINServicesResponse<string>(null, GALDALINServicesResponse.Source.Service, e);
      }
    }

    public async Task<GALDALINServicesResponse<PFPFXMobileService.BffPerkPersonalization>> GetPerkPersonalizationAsync()
    {
      try
      {
        var performPersonalizationResponse = (await AuthenticatedMobileService.GetPerkPersonalizationAsync()).LogGALDALINResponse();

        // On a non-success status the method returns null itself rather than a response object.
        return performPersonalizationResponse.IsSuccessStatusCode()
          ? new GALDALINServicesResponse<PFPFXMobileService.BffPerkPersonalization>(performPersonalizationResponse.Result)
          : null;
      }
      catch (Exception e)
      {
        Analytics.Current.TrackException(e);
        return new GALDALINServicesResponse<PFPFXMobileService.BffPerkPersonalization>(null, GALDALINServicesResponse.Source.Service, e);
      }
    }

    public async Task<GALDALINServicesResponse<Stream>> GetAgreementDocument(string galdalinOfferId)
    {
      try
      {
        var response = await AuthenticatedMobileService.GenerateAgreementPreviewAsync(galdalinOfferId);
        // The stream is wrapped without a status check.
        return new GALDALINServicesResponse<Stream>(response.Stream);
      }
      catch (Exception e)
      {
        // This method also writes the exception to the logger and reports Source.Unknown rather
        // than Service.
        Logger.Current.Error(e);
        Analytics.Current.TrackException(e);
        return new GALDALINServicesResponse<Stream>(null, GALDALINServicesResponse.Source.Unknown, e);
      }
    }
  }
}
