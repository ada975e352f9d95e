/*
 * Wraps the billing, payment, account and subscription calls of the mobile backend services and
 * turns each outcome into a GALDALINServicesResponse for callers. Every service call is piped
 * through LogGALDALINResponse before its status is checked. The subscription configuration, single
 * offer and billing info reads go through Dependencies.Caching.Get, which takes a cache key, a
 * fetch delegate, a lifespan read from AppConfiguration and a retrieval mode; the caching status
 * is then mapped to the response source. Failure shapes differ by method: some return null on a
 * non-success status, some return a false bool, and most wrap a caught exception as the response
 * error.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Models;
using LORVINOR.Models.DTO;
using LORVINOR.Models.DTO.GALDALIN;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Models.DTO.GALDALIN.CdeService;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public partial class BaseGALDALINServices
    {
        /// <summary>
        /// GetSingleOffersAsync builds its cache key from this name alone, so calls with different
        /// offerIds lists read and write the same cache entry.
        /// </summary>
        private const string _singleOffersHashName = "SingleOffers";

        public async Task<GALDALINServicesResponse<PublicCryptoSettings>> GetPublicCryptoSettingsAsync()
        {
            try
            {
                var response = await CdeHostedMobileService.GetPublicCryptoSettingsAsync()
                    .LogGALDALINResponse(nameof(GetPublicCryptoSettingsAsync));

                // A non-success status gives null rather than an error response, so callers must
                // check for null as well as for an error.
                return response.IsSuccessStatusCode() ? new GALDALINServicesResponse<PublicCryptoSettings>(response.Result) : null;
            }
            catch (Exception ex)
            {
                // The exception is reported and then carried in the response instead of being
                // rethrown.
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<PublicCryptoSettings>(error: ex);
            }
        }

        public async Task<GALDALINServicesResponse<PaymentMethods>> GetPaymentMethodsAsync()
        {
            try
            {
                var response = await CdeHostedMobileService.GetPaymentMethodsAsync().LogGALDALINResponse(nameof(GetPaymentMethodsAsync));

                return response.IsSuccessStatusCode() ? new GALDALINServicesResponse<PaymentMethods>(response.Result) : null;
            }
            catch (Exception ex)
            {
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<PaymentMethods>(error: ex);
            }
        }

        /// <summary>
        /// Returns true only when the status is a success; a non-success status and a caught
        /// exception both reach the shared false result at the end.
        /// </summary>
        public async Task<GALDALINServicesResponse<bool>> UpdateBillingInfoAsync(UpdateBillingInfoRequest updateBillingInfoRequest)
        {
            try
            {
                var response = await CdeHostedMobileService.UpdateBillingInfoAsync(updateBillingInfoRequest)
                    .LogGALDALINResponse(nameof(UpdateBillingInfoAsync));
                if (response.IsSuccessStatusCode())
                {
                    return new GALDALINServicesResponse<bool>(true);
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown or carried in the response; control falls through
                // to the false result below.
                Analytics.Current.TrackException(ex);
            }

            return new GALDALINServicesResponse<bool>(false, source: GALDALINServicesResponse.Source.Unknown);
        }

        public async Task<GALDALINServicesResponse<bool>> UpdateAccountInfo(BffAccountUpdateRequest userName)
        {
            try
            {
                // Follows the same shape as UpdateBillingInfoAsync but goes through
                // AuthenticatedMobileService and writes failures to Logger instead of Analytics.
                var response = await AuthenticatedMobileService.UpdateAccountAsync(userName).LogGALDALINResponse(nameof(UpdateAccountInfo));
                if (response.IsSuccessStatusCode())
                {
                    return new GALDALINServicesResponse<bool>(true);
                }
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
            }

            return new GALDALINServicesResponse<bool>(false, source: GALDALINServicesResponse.Source.Unknown);
        }

        public async Task<GALDALINServicesResponse<BffDigitalMembershipCreatedResponse>> SyncSubscriptionAsync(AbstractBffSubscription subscription)
        {
            try
            {
                // The log label is the service method's name, not this method's name.
                var response = await AuthenticatedMobileService.SubscriptionSyncAsync(subscription).LogGALDALINResponse(nameof(AuthenticatedMobileService.SubscriptionSyncAsync));
                return response.IsSuccessStatusCode() ? new GALDALINServicesResponse<BffDigitalMembershipCreatedResponse>(response.Result) : null;
            }
            catch (Exception ex)
            {
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<BffDigitalMembershipCreatedResponse>(error: ex);
            }
        }

        public async Task<GALDALINServicesResponse<ObservableCollection<SubscriptionConfiguration>>> GetSubscriptionConfigurationsAsync(bool isNeedForceUpdate = false)
        {
            try
            {
                // The key joins DigitalMemberPrefix with the configuration type, and the request
                // always uses ForceRefresh mode; if the logged response is null, the delegate
                // yields null instead of throwing.
                var cachedResponse = await Dependencies.Caching.Get<ObservableCollection<SubscriptionConfiguration>>(
                    MonkeyCacheCaching.GetCacheKey(DigitalMemberPrefix, typeof(SubscriptionConfiguration)),
                    async () => (await AuthenticatedMobileService.GetSubscriptionConfigurationAsync().LogGALDALINResponse(nameof(GetSubscriptionConfigurationsAsync)))?.Result,
                    TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.SubscriptionConfigurationCachingLifespanInMinutes)),
                    CacheRetrievalMode.ForceRefresh);

                // Data counts as usable when the caching layer returned a response whose status is
                // not Error; otherwise the error response is marked with the Cache source.
                return cachedResponse != null && cachedResponse.ResponseStatus != CachingResponse.Status.Error
                    ? new GALDALINServicesResponse<ObservableCollection<SubscriptionConfiguration>>(cachedResponse.Data,
                        GALDALINServicesResponse.ConvertSourceEnum(cachedResponse.ResponseStatus))
                    : new GALDALINServicesResponse<ObservableCollection<SubscriptionConfiguration>>(source: GALDALINServicesResponse.Source.Cache, error: cachedResponse.Error);
            }
            catch (Exception ex)
            {
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<ObservableCollection<SubscriptionConfiguration>>(error: ex);
            }
        }

        public async Task<GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>> GetSingleOffersAsync(ObservableCollection<string> offerIds)
        {
            // There is no try/catch here, so an exception thrown out of Caching.Get reaches the
            // caller.
            var offersCachedResponse = await Dependencies.Caching.Get<ObservableCollection<BffSingleOffer>>(
                MonkeyCacheCaching.GetCacheKey(_singleOffersHashName),
                async () =>
                {
                    // Offers are fetched one id at a time, in order, and the first failed status
                    // stops the loop.
                    var isFailed = false;
                    var offers = new ObservableCollection<BffSingleOffer>();

                    foreach (var offerId in offerIds)
                    {
                        var apiResponse = await AuthenticatedMobileService.GetOfferByIDAsync(offerId).LogGALDALINResponse(nameof(GetSingleOffersAsync));
                        if (apiResponse.IsSuccessStatusCode())
                        {
                            // Each successful id adds exactly one entry, namely the response
                            // Result.
                            foreach (var offer in new[] { apiResponse.Result })
                            {
                                offers.Add(offer);
                            }
                        }
                        else
                        {
                            isFailed = true;
                            break;
                        }
                    }

                    // A partial list is never returned: for ids a, b, c where b fails, only a has
                    // been added, the loop breaks, and the delegate returns null. An empty
                    // offerIds gives an empty collection, not null.
                    return isFailed ? null : offers;
                },
                TimeSpan.FromHours(AppConfiguration.Current.Get(x => x.Settings.SingleOffersCachingLifespanInHours)),
                CacheRetrievalMode.UseCache);

            // The null-conditional read of Error lets a null caching response map to an error
            // response with no exception attached.
            return offersCachedResponse != null && offersCachedResponse.ResponseStatus != CachingResponse.Status.Error
                ? new GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>(offersCachedResponse.Data,
                    GALDALINServicesResponse.ConvertSourceEnum(offersCachedResponse.ResponseStatus))
                : new GALDALINServicesResponse<ObservableCollection<BffSingleOffer>>(source: GALDALINServicesResponse.Source.Cache, error: offersCachedResponse?.Error);
        }

        /// <summary>
        /// isNeedForceUpdate picks ForceRefresh over UseCache; the entry is keyed by
        /// AgreementInfoCacheKeyPrefix and the BillingInfoDetails type.
        /// </summary>
        public async Task<GALDALINServicesResponse<BillingInfoDetails>> GetBillingInfoAsync(bool isNeedForceUpdate)
        {
            try
            {
                var cachedResponse = await Dependencies.Caching.Get<BillingInfoDetails>(
                    MonkeyCacheCaching.GetCacheKey(AgreementInfoCacheKeyPrefix, typeof(BillingInfoDetails)),
                    async () => (await AuthenticatedMobileService.GetBillingInformationAsync().LogGALDALINResponse(nameof(GetBillingInfoAsync)))?.Result,
                    TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.BillingInfoCachingLifespanInMinutes)),
                    isNeedForceUpdate ? CacheRetrievalMode.ForceRefresh : CacheRetrievalMode.UseCache);

                return cachedResponse != null && cachedResponse.ResponseStatus != CachingResponse.Status.Error
                    ? new GALDALINServicesResponse<BillingInfoDetails>(cachedResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(cachedResponse.ResponseStatus))
                    : new GALDALINServicesResponse<BillingInfoDetails>(source: GALDALINServicesResponse.Source.Cache, error: cachedResponse.Error);
            }
            catch (Exception ex)
            {
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<BillingInfoDetails>(error: ex);
            }
        }

        public async Task<GALDALINServicesResponse<Stream>> DownloadDocumentAsync(string contractId)
        {
            try
            {
                // This call is not piped through LogGALDALINResponse, and its status is checked by
                // a numeric code instead of IsSuccessStatusCode.
                var result = await AuthenticatedMobileService.DownloadDocumentAsync(contractId);

                // The property pattern also rejects a null result, and only a status of exactly
                // 200 passes; any other status, including another 2xx, gives an empty response.
                return result is {StatusCode: 200}
                    ? new GALDALINServicesResponse<Stream>(result.Stream)
                    : new GALDALINServicesResponse<Stream>();
            }
            catch (Exception ex)
            {
                // Unlike the other methods, a failure here is both logged and tracked, and it is
                // marked with the Unknown source.
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<Stream>(source: GALDALINServicesResponse.Source.Unknown, error: ex);
            }
        }
    }
}
