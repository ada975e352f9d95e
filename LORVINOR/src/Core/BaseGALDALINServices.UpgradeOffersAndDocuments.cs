/*
 * Upgrade-related calls to the authenticated mobile service: membership eligibility, a cached list
 * of upgradable offers, an SSO token and an agreement preview stream. Eligibility throws when no
 * membership exists; the other three catch exceptions, report them to analytics and return a
 * response object carrying null data and the exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using LORVINOR.Models;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using UpgradeEligibilityResponse = LORVINOR.Models.UpgradeEligibilityResponse;
using LORVINOR.Utilities;

using PFPFXMobileService = LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
  public abstract partial class BaseGALDALINServices : IPFX
  {
    public async Task<UpgradeEligibilityResponse> GetUserUpgradeEligibility()
    {
      var membership = Dependencies.UserManager?.Membership;
      // A null UserManager also lands here, so callers must handle the 404 exception instead of a
      // null result.
      if (membership == null || string.IsNullOrEmpty(membership.GaldalinMembershipId))
      {
        throw new GALDALINException("User does not have membership", 404);
      }

      var response = (await AuthenticatedMobileService.VerifyEligibilityAsync(membership.GaldalinMembershipId)).LogGALDALINResponse();
      // Yields null when the service response or its Result is null.
      return response?.Result?.Convert();
    }

    public async Task<GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>> GetListOfUpgradableOffersAsync(ObservableCollection<string> offerIds)
    {
      try
      {
        // For ids ["a","b"] this gives "a&offerIds=b"; an empty collection gives "", and a null
        // collection throws inside the try and is returned as a Service error.
        var queryString = string.Join("&offerIds=", offerIds as IEnumerable<string>);
        // The key follows id order, so ["b","a"] is cached separately from ["a","b"].
        var cacheKey = $"{upgradableOffersCacheKeyPrefix}_{queryString}";
        var retrieveResponse = await Dependencies.Caching.Get(
                                MonkeyCacheCaching.GetCacheKey(cacheKey, typeof(ObservableCollection<BffSingleOffer>), 1),
                                new Func<Task<ObservableCollection<BffSingleOffer>>>(async () =>
                                {
                                  // This delegate is the only place the service is called; the
                                  // cache layer stores its result for the configured lifespan in
                                  // minutes.
                                  var innerResponse = (await AuthenticatedMobileService.GetListOfUpgradableOffersAsync(new BffUpgradableOffersListRequest { OfferIds = offerIds })).LogGALDALINResponse();
                                  return innerResponse?.Result;
                                }),
                                TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.ListOfUpgradableOffersCachingLifespanInMinutes)),
                                CacheRetrievalMode.UseCache,
                                CacheSaveMode.Save);

        // On a cache error the data is null and the source is reported as Cache; otherwise the
        // source is derived from the retrieval status.
        return (retrieveResponse.ResponseStatus != CachingResponse.Status.Error)
          ? new GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>(retrieveResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(retrieveResponse.ResponseStatus))
          : new GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>(null, GALDALINServicesResponse.Source.Cache, retrieveResponse.Error);
      }
      catch (Exception e)
      {
        Analytics.Current.TrackException(e);
        return new GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>(null, GALDALINServicesResponse.Source.Service, e);
      }
    }

    public async Task<GALDALINServicesResponse<string>> GenerateSsoLink()
    {
      try
      {
        var response = await AuthenticatedMobileService.GenerateSsoTokenAsync();

        // Only 201 Created counts as success; any other status returns null data with no exception
        // attached.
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

    public async Task<GALDALINServicesResponse<Stream>> GetAgreementDocument(string galdalinOfferId)
    {
      try
      {
        var response = await AuthenticatedMobileService.GenerateAgreementPreviewAsync(galdalinOfferId);
        // A null response throws here and is returned with Source.Unknown after being both logged
        // and tracked.
        return new GALDALINServicesResponse<Stream>(response.Stream);
      }
      catch (Exception e)
      {
        Logger.Current.Error(e);
        Analytics.Current.TrackException(e);
        return new GALDALINServicesResponse<Stream>(null, GALDALINServicesResponse.Source.Unknown, e);
      }
    }
  }
}
