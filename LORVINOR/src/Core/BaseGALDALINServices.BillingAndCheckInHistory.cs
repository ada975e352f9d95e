/*
 * Loads a member's billing and check-in history through a caching layer, builds billing and
 * check-in PDF-style report requests, and reads agreement information, all from an authenticated
 * mobile service. The two history methods key the cache on date range, page number and page size,
 * and pass the caching layer a fetch function plus a completion callback. For later pages, a
 * TaskCompletionSource bridges that callback back into the awaited result. For the first page, the
 * callback forwards results to the caller's optional handler. Every public method logs failures,
 * sends them to analytics and returns them inside a GALDALINServicesResponse instead of throwing.
 */
using LORVINOR.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Models.DTO.GALDALIN;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    public abstract partial class BaseGALDALINServices : IPFX
    {
        #region Membership Methods

        /// <summary>Retrieves the billing history for a member
        /// and updates the billing history cache.</summary>
        /// <returns>Returns the latest billing history information
        /// or null if an error occurs</returns>
        public async Task<GALDALINServicesResponse<BillingHistory>> GetBillingHistoryAsync(
            DateTime from,
            DateTime to,
            int pageNumber,
            int pageSize,
            Action<GALDALINServicesResponse<BillingHistory>> billingHistoryFetchCompleted = null)
        {
            try
            {
                // Completed only inside the cache callback below; it lets a request for page two
                // or later wait for the refreshed data instead of taking an expired entry.
                var taskCompletionSource = new TaskCompletionSource<GALDALINServicesResponse<BillingHistory>>();

                // Each date range, page and size gets its own cache entry, and invariant culture
                // keeps the dates formatted the same on every device locale; for example, page 2
                // of size 20 ends the key with "&pageNumber=2&end=20", where "end" carries the
                // page size.
                var cacheKey = $"{billingHistoryCacheKeyPrefix}&from={from.ToString(CultureInfo.InvariantCulture)}&to={to.ToString(CultureInfo.InvariantCulture)}&pageNumber={pageNumber}&end={pageSize}";
                // The key also folds in the target type and version 1, so entries written for
                // another DTO shape or version are not read back as BillingHistory.
                var cachedResponse = await Dependencies.Caching
                    .Get(MonkeyCacheCaching.GetCacheKey(cacheKey, typeof(BillingHistory), 1),
                        async () =>
                        {
                            // Runs only when the caching layer decides fresh data is needed, using
                            // the same range and paging values that went into the key.
                            var galdalinResponse = await AuthenticatedMobileService.GetPaymentHistoryUsingGETAsync(from: from, page: pageNumber, size: pageSize, to: to);
                            // LogGALDALINResponse may yield null, and the null-conditional turns
                            // that into a null result, which falls through to the null return
                            // below.
                            var finalResult = galdalinResponse.LogGALDALINResponse()?.Result;

                            if (finalResult != null)
                            {
                                // Payments are sorted newest first before conversion, so both the
                                // cached copy and every later read keep that order.
                                finalResult.Payments = new ObservableCollection<LORVINOR.Models.DTO.GALDALIN.MobileService.PaymentHistoryItem>(finalResult.Payments.OrderByDescending(item => item.Date));
                                return finalResult.Convert();
                            }
                            return null;
                        },
                        TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings
                            .GetBillingHistoryCachingLifespanInMinutes)),
                        CacheRetrievalMode.FetchAsyncAfterExpiredCache,
                        CacheSaveMode.Save,
                        response =>
                        {
                            // The cache method makes another async call to get the updated data
                            // so this will be called twice on success. So in cases where pageNumber <= 1
                            // we are complying with the old behavior
                            if (pageNumber > 1)
                            {
                                taskCompletionSource.SetResult(new GALDALINServicesResponse<BillingHistory>(
                                    response.Data,
                                    GALDALINServicesResponse.ConvertSourceEnum(response.ResponseStatus)));
                                return;
                            }
                            billingHistoryFetchCompleted?.Invoke(new GALDALINServicesResponse<BillingHistory>(
                                response.Data,
                                GALDALINServicesResponse.ConvertSourceEnum(response.ResponseStatus)));
                        }, true
                    );

                // A cache error is logged and tracked here and returned with null data and an
                // Unknown source; the callback path is not waited on.
                if (cachedResponse.ResponseStatus == CachingResponse.Status.Error)
                {
                    Logger.Current.Error(cachedResponse.Error);
                    Analytics.Current.TrackException(cachedResponse.Error);
                    return new GALDALINServicesResponse<BillingHistory>(null, GALDALINServicesResponse.Source.Unknown, cachedResponse.Error);
                }

                // For page two or later, an expired entry is discarded and the method waits for
                // the callback's fresh result. For example, page 3 with an expired entry waits
                // here, while page 1 with an expired entry returns the stale data at once and
                // delivers the update through billingHistoryFetchCompleted.
                if (pageNumber > 1 && cachedResponse.ResponseStatus ==
                    CachingResponse.Status.RetrievedFromExpiredCache)
                {
                    // This task finishes only when the cache callback calls SetResult, so the
                    // result carries the callback's data and status, not the expired entry.
                    return await taskCompletionSource.Task;
                }

                // Fresh or still-valid cached data is returned, with its source mapped from the
                // caching status.
                return new GALDALINServicesResponse<BillingHistory>(cachedResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(cachedResponse.ResponseStatus));
            }
            catch (Exception ex)
            {
                // Any exception, including one from building the key or awaiting the cache,
                // becomes a response with null data, an Unknown source and the exception attached.
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<BillingHistory>(null, GALDALINServicesResponse.Source.Unknown, ex);
            }
        }

        /// <summary>Retrieves the check-in history for a member
        /// and updates the check-in history cache.</summary>
        public async Task<GALDALINServicesResponse<CheckInsHistory>> GetCheckInsHistoryAsync(
            DateTime from,
            DateTime to,
            int pageNumber,
            int pageSize,
            Action<GALDALINServicesResponse<CheckInsHistory>> checkInsHistoryFetchCompleted = null)
        {
            try
            {
                var taskCompletionSource = new TaskCompletionSource<GALDALINServicesResponse<CheckInsHistory>>();

                // Uses the same key layout as billing history but a separate prefix, so the two
                // kinds of history never share cache entries.
                var cacheKey = $"{checkInsHistoryCacheKeyPrefix}&from={from.ToString(CultureInfo.InvariantCulture)}&to={to.ToString(CultureInfo.InvariantCulture)}&pageNumber={pageNumber}&end={pageSize}";
                var cachedResponse = await Dependencies.Caching
                    .Get(MonkeyCacheCaching.GetCacheKey(cacheKey, typeof(CheckInsHistory), 1),
                        async () =>
                        {
                            // If there is no user manager or membership, the membership id passed
                            // to the service is null rather than an exception being raised here.
                            var galdalinResponse = await AuthenticatedMobileService.GetCheckinsAsync(from: from, page: pageNumber, galdalinMembershipId: Dependencies.UserManager?.Membership?.GaldalinMembershipId, size: pageSize, to: to);
                            // Unlike billing history, the check-ins are converted in the order the
                            // service returned them, with no sorting.
                            return galdalinResponse.LogGALDALINResponse()?.Result?.Convert();
                        },
                        TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings
                            .GetCheckInsHistoryCachingLifespanInMinutes)),
                        CacheRetrievalMode.FetchAsyncAfterExpiredCache,
                        CacheSaveMode.Save,
                        response =>
                        {
                            // Same split as billing history: later pages complete the waiting
                            // task, and the first page goes to the optional
                            // checkInsHistoryFetchCompleted handler.
                            if (pageNumber > 1)
                            {
                                taskCompletionSource.SetResult(new GALDALINServicesResponse<CheckInsHistory>(
                                    response.Data,
                                    GALDALINServicesResponse.ConvertSourceEnum(response.ResponseStatus)));
                                return;
                            }
                            checkInsHistoryFetchCompleted?.Invoke(new GALDALINServicesResponse<CheckInsHistory>(
                                response.Data,
                                GALDALINServicesResponse.ConvertSourceEnum(response.ResponseStatus)));
                        }, true
                    );

                if (cachedResponse.ResponseStatus == CachingResponse.Status.Error)
                {
                    Logger.Current.Error(cachedResponse.Error);
                    Analytics.Current.TrackException(cachedResponse.Error);
                    return new GALDALINServicesResponse<CheckInsHistory>(null, GALDALINServicesResponse.Source.Unknown, cachedResponse.Error);
                }

                // Only pages after the first wait for refreshed data when the cache entry has
                // expired.
                if (pageNumber > 1 && cachedResponse.ResponseStatus ==
                    CachingResponse.Status.RetrievedFromExpiredCache)
                {
                    return await taskCompletionSource.Task;
                }

                return new GALDALINServicesResponse<CheckInsHistory>(cachedResponse.Data, GALDALINServicesResponse.ConvertSourceEnum(cachedResponse.ResponseStatus));
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<CheckInsHistory>(null, GALDALINServicesResponse.Source.Unknown, ex);
            }
        }

        /// <summary>
        /// Builds a billing report request from the signed-in member's profile and the caller's
        /// already-loaded history rows, then returns the service's file stream.
        /// </summary>
        public async Task<GALDALINServicesResponse<Stream>> GenerateBillingHistoryReportAsync(
            DateTime from,
            DateTime to,
            IEnumerable<BillingHistoryModel> billingHistoryModels)
        {
            try
            {
                // Each step is null-conditional, so a missing user manager, user or member details
                // leaves the later values null instead of throwing here.
                var membership = Dependencies.UserManager?.Membership;
                var userDetails = Dependencies.UserManager?.UserDetails;
                var user = userDetails?.User;
                var memberDetails = user?.MemberDetails;

                // A missing membership or empty membership id raises a GALDALINException carrying
                // 404, which the catch block below turns into a failed response.
                if (membership == null || string.IsNullOrEmpty(membership.GaldalinMembershipId))
                    throw new GALDALINException("User does not have membership", (int)HttpStatusCode.NotFound);

                // Address fields stay null when member details or the address are absent; the home
                // club comes from the membership record.
                var mobileServiceRequest = new PaymentHistoryReportRequest
                {
                    AddressLine = memberDetails?.Address?.AddressLine1,
                    AgreementNumber = membership.AgreementNumber,
                    HomeClub = membership.GaldalinClubId,
                    City = memberDetails?.Address?.City,
                    Name = $"{user.GivenName} {user.FamilyName}",
                    DateFrom = from,
                    DateTo = to,
                    GaldalinMembershipId = membership.GaldalinMembershipId,
                    PostalCode = memberDetails?.Address?.ZipCode,
                    State = memberDetails?.Address?.State,
                    Payments = new ObservableCollection<LORVINOR.Models.DTO.GALDALIN.MobileService.PaymentHistoryItem>(billingHistoryModels.Select(model => new LORVINOR.Models.DTO.GALDALIN.MobileService.PaymentHistoryItem
                    {
                        Amount = model.Amount,
                        Date = model.Date,
                        Description = model.Description,
                        LateFee = model.LateFee,
                        ServiceFee = model.ServiceFee
                    }))
                };

                // The returned stream is handed to the caller unread and wrapped with a Service
                // source, since this path never touches the cache.
                var fileResponse = await AuthenticatedMobileService.GeneratePaymentReportAsync(mobileServiceRequest);

                return new GALDALINServicesResponse<Stream>(fileResponse.Stream, GALDALINServicesResponse.Source.Service);
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<Stream>(null, GALDALINServicesResponse.Source.Unknown, ex);
            }
        }

        /// <summary>
        /// Builds a check-in report request; unlike the billing report, the home club is taken from
        /// the homeClubNumber argument rather than from the membership.
        /// </summary>
        public async Task<GALDALINServicesResponse<Stream>> GenerateCheckinsReportAsync(
            string homeClubNumber,
            DateTime from,
            DateTime to,
            IEnumerable<CheckInModel> checkInModels)
        {
            try
            {
                var membership = Dependencies.UserManager?.Membership;
                var userDetails = Dependencies.UserManager?.UserDetails;
                var user = userDetails?.User;
                var memberDetails = user?.MemberDetails;

                // Same membership requirement as the billing report: no membership id means a 404
                // GALDALINException, which is returned through the catch block.
                if (membership == null || string.IsNullOrEmpty(membership.GaldalinMembershipId))
                    throw new GALDALINException("User does not have membership", (int)HttpStatusCode.NotFound);

                // Each check-in model keeps only its club name and date, in the order the caller
                // supplied them.
                var mobileServiceRequest = new CheckinHistoryReportRequest
                {
                    AddressLine = memberDetails?.Address?.AddressLine1,
                    HomeClub = homeClubNumber,
                    AgreementNumber = membership.AgreementNumber,
                    City = memberDetails?.Address?.City,
                    Name = $"{user.GivenName} {user.FamilyName}",
                    DateFrom = from,
                    DateTo = to,
                    GaldalinMembershipId = membership.GaldalinMembershipId,
                    PostalCode = memberDetails?.Address?.ZipCode,
                    State = memberDetails?.Address?.State,

                    Checkins = new ObservableCollection<ReportCheckin>(checkInModels.Select(model => new ReportCheckin
                    {
                        ClubName = model.ClubName,
                        DateTime = model.Date
                    }))
                };

                // The report stream is returned as received from the service.
                var fileResponse = await AuthenticatedMobileService.GenerateCheckingReportAsync(mobileServiceRequest);

                return new GALDALINServicesResponse<Stream>(fileResponse.Stream, GALDALINServicesResponse.Source.Service);
            }
            catch (Exception ex)
            {
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                return new GALDALINServicesResponse<Stream>(null, GALDALINServicesResponse.Source.Unknown, ex);
            }
        }

        /// <summary>
        /// Reads agreement information cache-first with UseCache mode and no callback, so a valid
        /// cached entry is returned without calling the service.
        /// </summary>
        private async Task<GALDALINServicesResponse<AgreementInformation>> GetAgreementInformationAsync()
        {
            try
            {
                var agreementInformation = await Dependencies.Caching.Get(
                        key: MonkeyCacheCaching.GetCacheKey(AgreementInfoCacheKeyPrefix,
                                              typeof(AgreementInformation),
                                              version: 1), // Increment cacheVersion, when DTO structure changes.
                        fetchFunction: async () =>
                            {
                                // Called only when the caching layer needs to fetch; a null
                                // service response gives a null result through the
                                // null-conditionals.
                                var galdalinResponse = await AuthenticatedMobileService.GetAgreementInformationAsync();
                                return galdalinResponse?.LogGALDALINResponse()?.Result;
                            },
                        TimeSpan.FromMinutes(AppConfiguration.Current.Get(x => x.Settings.GetSingleOfferCachingLifespanInMinutes)),
                        retrievalMode: CacheRetrievalMode.UseCache);

                // An error status yields null data with a Cache source and the cache's error;
                // otherwise the data is returned with its source mapped from the status.
                return agreementInformation == null || agreementInformation.ResponseStatus == CachingResponse.Status.Error
                    ? new GALDALINServicesResponse<AgreementInformation>(null, GALDALINServicesResponse.Source.Cache, agreementInformation.Error)
                    : new GALDALINServicesResponse<AgreementInformation>(agreementInformation.Data, GALDALINServicesResponse.ConvertSourceEnum(agreementInformation.ResponseStatus));
            }
            catch (Exception e)
            {
                // Unlike the public methods, this catch only tracks the exception in analytics and
                // reports the failure with a Service source.
                Analytics.Current.TrackException(e);
                return new GALDALINServicesResponse<AgreementInformation>(null, GALDALINServicesResponse.Source.Service, e);
            }
        }


        #endregion Membership Methods
    }
}
