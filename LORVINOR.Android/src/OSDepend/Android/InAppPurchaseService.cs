/*
 * Wraps the Google Play Billing client for subscription products. It queries product details,
 * detects an existing auto-renewing subscription, runs the purchase flow and acknowledges
 * purchases, reporting outcomes through a PurchaseState callback. ConnectAsync creates the client
 * lazily whenever it is null or not ready, and all calls share it until Disconnect clears it. A
 * purchase runs in two halves: DoPurchaseAsync opens the billing screen and awaits _tcsPurchase,
 * which OnPurchasesUpdated, the listener this object registers, completes. Both halves share that
 * single field, and each new DoPurchaseAsync call replaces it.
 */
using Android.App;
using Android.BillingClient.Api;
using Java.Lang;
using LORVINOR.Core;
using LORVINOR.Core.Extensions;
using LORVINOR.Core.Interfaces;
using LORVINOR.Core.Purchase;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace LORVINOR.OSDepend.Android
{
    public class InAppPurchaseService : Java.Lang.Object, IInAppPurchaseService, IPurchasesUpdatedListener
    {
        public BillingClient BillingClient { get; set; }

        private Activity CurrentActivity;

        public InAppPurchaseService(Activity context)
        {
            CurrentActivity = context;
        }

        /// <summary>
        /// Builds a new client on each call, with this object as the purchase listener; the billing
        /// library requires EnablePendingPurchases before Build. Returns false instead of throwing
        /// when setup fails or the connection result is not Ok.
        /// </summary>
        private async Task<bool> ConnectAsync()
        {
            try
            {
                BillingClient = BillingClient.NewBuilder(CurrentActivity)
                                             .EnablePendingPurchases()
                                             .SetListener(this)
                                             .Build();

                var result = await BillingClient.StartConnectionAsync();
                if (result.ResponseCode == BillingResponseCode.Ok)
                    return await Task.FromResult(true);

                return await Task.FromResult(false);
            }
            catch (System.Exception exception)
            {
                Analytics.Current.TrackException(exception);
                return false;
            }
        }

        /// <summary>
        /// Clearing the field makes the next billing call connect again through ConnectAsync.
        /// </summary>
        private bool Disconnect()
        {
            if (BillingClient != null)
            {
                BillingClient.EndConnection();
                BillingClient = null;
            }
            return true;
        }

        /// <summary>
        /// The billing library calls this after a purchase flow or any purchase change, and it maps
        /// the response onto _tcsPurchase. The ?. calls skip completion when no purchase is
        /// awaited, and TrySet* ignores a second result for a task that is already complete.
        /// </summary>
        public void OnPurchasesUpdated(BillingResult billingResult, IList<Purchase> purchases)
        {
            try
            {
                TrackResponseCode(billingResult.ResponseCode.ToString());

                switch (billingResult.ResponseCode)
                {
                    case BillingResponseCode.Ok:
                        // Ok with no purchases still completes with an empty list, not null.
                        var purchaseList = new List<PurchaseGoogle>();
                        if (purchases != null && purchases.Count > 0)
                        {
                            foreach (var purchase in purchases)
                            {
                                purchaseList.Add(new PurchaseGoogle(purchase));
                            }

                            // Each unacknowledged purchase is acknowledged without being awaited,
                            // so the awaiting purchase can complete before acknowledgement
                            // finishes, and acknowledgement failures do not reach the caller.
                            purchaseList.ForEach(async x => await NotifyFullFillmentAsync(x));
                        }
                        _tcsPurchase?.TrySetResult(purchaseList);
                        break;

                    case BillingResponseCode.UserCanceled:
                        // Null makes MakePurchase report Failed.
                        _tcsPurchase?.TrySetResult(null);
                        break;

                    case BillingResponseCode.ItemAlreadyOwned:
                        var ownedList = purchases != null ?
                                        purchases.Select(x => new PurchaseGoogle(x)).ToList() :
                                        null;
                        _tcsPurchase?.TrySetResult(ownedList);
                        break;

                    default:
                        // Any other code completes with an exception named after the code, which
                        // is rethrown where DoPurchaseAsync awaits the task.
                        _tcsPurchase?.TrySetException(new System.Exception(billingResult.ResponseCode.ToString()));
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                _tcsPurchase?.TrySetException(ex);
            }
        }

        private void TrackResponseCode(string status)
        {
            Analytics.Current.TrackEvent(Analytics.EventKeys.PurchaseResponseCode,
                                         new AnalyticsProperties
                                         {
                                             { Analytics.PropertyKeys.PurchaseStatus, status }
                                         });
        }

        /// <summary>
        /// Returns true for an already acknowledged purchase without calling the store; otherwise
        /// it returns true only when the acknowledge request returns Ok.
        /// </summary>
        private async Task<bool> NotifyFullFillmentAsync(PurchaseGoogle purchase)
        {
            if (!purchase.IsAcknowledged)
            {
                if (BillingClient == null || !BillingClient.IsReady)
                {
                    if (!await ConnectAsync())
                        return false;
                }

                var acknowledgeParams = AcknowledgePurchaseParams.NewBuilder()
                                                                 .SetPurchaseToken(purchase.PurchaseToken)
                                                                 .Build();


                var response = await BillingClient.AcknowledgePurchaseAsync(acknowledgeParams);

                return response.ResponseCode == BillingResponseCode.Ok;
            }
            return true;
        }


        /// <summary>
        /// False when the query yields null, which covers connection failures, non-Ok results and
        /// unknown ids.
        /// </summary>
        public async Task<bool> CheckProductAsync(string productId)
        {
            var products = await GetProductsAsync(new List<string> { productId });
            return products?.Any() == true;
        }

        /// <summary>
        /// Looks up only the subscription ("subs") product type. Returns null, never an empty list,
        /// when the connection fails, the result is not Ok, nothing matches or an exception is
        /// thrown.
        /// </summary>
        async Task<IList<SkuDetails>> GetProductsAsync(List<string> productIds)
        {
            try
            {
                if (BillingClient == null || !BillingClient.IsReady)
                {
                    if (!await ConnectAsync()) return null;
                }

                var skuDetailsParamsBuilder = SkuDetailsParams.NewBuilder();
                var type = "subs";
                skuDetailsParamsBuilder.SetSkusList(productIds)
                                       .SetType(type);

                var queryResult = await BillingClient.QuerySkuDetailsAsync(skuDetailsParamsBuilder.Build());
                if (queryResult != null)
                {
                    if (queryResult.Result?.ResponseCode == BillingResponseCode.Ok &&
                        queryResult?.SkuDetails?.Count > 0)
                    {
                        return queryResult.SkuDetails;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
            }
            return null;
        }

        /// <summary>
        /// Looks up the product before checking for an active subscription, and an owned
        /// auto-renewing subscription with the same id reports Success without a new purchase.
        /// Otherwise the first product found is bought: a non-empty result reports Completed with
        /// its first purchase, while a cancel, an empty result or a failed lookup reports Failed.
        /// An exception, including one set by OnPurchasesUpdated for an error code, reports
        /// NotAvailable.
        /// </summary>
        public async Task MakePurchase(string productId, Action<PurchaseState, AbstractBffSubscription> callback)
        {
            try
            {
                //check if there is alredy a subscription active
                //If it is, skip new purchase
                List<string> productIds = new List<string> { productId };
                var products = await GetProductsAsync(productIds);

                var found = await CheckIfUserHasActiveSubscriptionAsync(productId);
                if (found != null)
                {
                    var subscription = new BffGoogleSubscription
                    {
                        VendorType = BffGoogleSubscriptionVendorType.GOOGLE,
                        PackageName = found.PackageName,
                        PurchaseToken = found.PurchaseToken,
                        SubscriptionId = found.Sku
                    };
                    callback?.Invoke(PurchaseState.Success, subscription);
                }
                else
                {
                    if (products != null)
                    {
                        var result = await DoPurchaseAsync(products[0]);
                        if (result?.Count > 0)
                        {
                            callback?.Invoke(PurchaseState.Completed, result[0]);
                        }
                        else
                        {
                            callback?.Invoke(PurchaseState.Failed, null);
                        }
                    }
                    else
                    {
                        callback?.Invoke(PurchaseState.Failed, null);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                callback(PurchaseState.NotAvailable, null);
            }
        }

        /// <summary>
        /// Reads the subscriptions the client reports without starting a purchase flow. The first
        /// one with the same id that is still auto-renewing is acknowledged if needed and returned
        /// even when acknowledgement fails. Returns null when the client cannot connect or nothing
        /// matches.
        /// </summary>
        async Task<Purchase> CheckIfUserHasActiveSubscriptionAsync(string productId)
        {
            if (BillingClient == null || !BillingClient.IsReady)
            {
                if (!await ConnectAsync()) return null;
            }

            var skuDetailsParamsBuilder = SkuDetailsParams.NewBuilder();
            var type = "subs";
            var purchasesResult = BillingClient.QueryPurchases(type);

            if (purchasesResult != null && purchasesResult.PurchasesList.Count > 0)
            {
                var found = purchasesResult.PurchasesList.FirstOrDefault(r => r.Sku == productId && r.IsAutoRenewing);
                if (found != null)
                {
                    var res = await NotifyFullFillmentAsync(new PurchaseGoogle(found));
                }
                return found;
            }
            return null;
        }

        /// <summary>
        /// Created anew by each DoPurchaseAsync call and completed from OnPurchasesUpdated.
        /// </summary>
        private TaskCompletionSource<List<PurchaseGoogle>> _tcsPurchase;
        async Task<List<PurchaseGoogle>> DoPurchaseAsync(SkuDetails product)
        {
            if (BillingClient == null || !BillingClient.IsReady)
            {
                if (!await ConnectAsync()) return null;
            }

            _tcsPurchase = new TaskCompletionSource<List<PurchaseGoogle>>();

            var purchaseParams = BillingFlowParams.NewBuilder()
                                                  .SetSkuDetails(product)
                                                  .Build();

            // LaunchBillingFlow returns without waiting for the user, and the outcome arrives
            // later through OnPurchasesUpdated.
            BillingClient.LaunchBillingFlow(CurrentActivity, purchaseParams);
            // Awaiting rethrows any exception set on the task; a null result comes from a cancel,
            // or from ItemAlreadyOwned without a purchase list.
            var res = await _tcsPurchase?.Task;
            return res ?? null;
        }

        /// <summary>
        /// Ends the billing connection before the base dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Disconnect();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs the same active-subscription check as MakePurchase but never starts a purchase: a
        /// match reports Success, no match reports RestorationFailure, and an exception reports
        /// NotAvailable.
        /// </summary>
        public async Task RestorePurchases(string productId, Action<PurchaseState, AbstractBffSubscription> callback)
        {
            try
            {
                List<string> productIds = new List<string>() { productId };
                var products = await GetProductsAsync(productIds);

                var found = await CheckIfUserHasActiveSubscriptionAsync(productId);
                if (found != null)
                {
                    var subscription = new BffGoogleSubscription
                    {
                        VendorType = BffGoogleSubscriptionVendorType.GOOGLE,
                        PackageName = found.PackageName,
                        PurchaseToken = found.PurchaseToken,
                        SubscriptionId = found.Sku
                    };
                    callback?.Invoke(PurchaseState.Success, subscription);
                }
                else
                {
                    callback?.Invoke(PurchaseState.RestorationFailure, null);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Current.Error(ex);
                Analytics.Current.TrackException(ex);
                callback(PurchaseState.NotAvailable, null);
            }
        }

        public async Task<ProductModel> GetProductInfo(string productId)
        {
            // PriceAmountMicros counts millionths of the currency unit, so 4990000 becomes 4.99.
            // The symbol stays null when no culture uses the currency code.
            var products = await GetProductsAsync(new List<string>() { productId });
            if (products != null && products.Count > 0)
            {
                var product = products[0];
                TryGetCurrencySymbol(product.PriceCurrencyCode, out string currency);
                return new ProductModel
                {
                    Description = product.Description,
                    Price = product.PriceAmountMicros / 1e+6,
                    PriceLocale = product.PriceCurrencyCode,
                    ProductIdentifier = product.Sku,
                    CurrencySymbol = currency,
                    Title = product.Title
                };
            }
            return null;
        }

        /// <summary>
        /// Scans each specific culture's region and takes the first whose ISO currency code
        /// matches, so a currency shared by several regions yields the symbol of the first in
        /// culture order. RegionInfo throws for some culture names; those become null and are
        /// filtered out.
        /// </summary>
        bool TryGetCurrencySymbol(string ISOCurrencySymbol, out string symbol)
        {
            symbol = CultureInfo.GetCultures(CultureTypes.AllCultures)
                   .Where(c => !c.IsNeutralCulture)
                   .Select(culture =>
                   {
                       try
                       {
                           return new RegionInfo(culture.Name);
                       }
                       catch
                       {
                           return null;
                       }
                   })
                   .Where(ri => ri != null && ri.ISOCurrencySymbol == ISOCurrencySymbol)
                   .Select(ri => ri.CurrencySymbol)
                   .FirstOrDefault();

            return symbol != null;
        }

        /// <summary>
        /// Prefers the SIM's country code, upper-cased, and falls back to the default locale's
        /// country. The chosen code and its source are sent to analytics before returning.
        /// </summary>
        public string GetUserCountryCode()
        {
            var analyticProperties = new AnalyticsProperties();
            var telephonyManager = (global::Android.Telephony.TelephonyManager)CurrentActivity.GetSystemService(global::Android.Content.Context.TelephonyService);
            string code = null;
            CountryCodeSource source = CountryCodeSource.Error;
            if (!string.IsNullOrWhiteSpace(telephonyManager.SimCountryIso))
            {
                source = CountryCodeSource.SIM;
                code = telephonyManager.SimCountryIso.ToUpper();
            }
            if (code == null)
            {
                source = CountryCodeSource.Default;
                // The locale country is an empty string when the locale names no region.
                code = Java.Util.Locale.Default.Country;
            }
            analyticProperties.AddOrUpdate(Analytics.PropertyKeys.Code, code);
            analyticProperties.AddOrUpdate(Analytics.PropertyKeys.Source, source.ToString(CultureInfo.InvariantCulture));
            Analytics.Current.TrackEvent(Analytics.EventKeys.CountryCode, analyticProperties);
            return code;
        }

        /// <summary>
        /// This billing client reports no store country, so the default locale's country stands for it.
        /// </summary>
        public string GetStoreCountryCode()
        {
            return Java.Util.Locale.Default.Country;
        }

        /// <summary>
        /// Ends the connection, and later billing calls reconnect on demand because each one checks
        /// for a null client.
        /// </summary>
        public void Shutdown()
        {
            Disconnect();
        }
    }

    /// <summary>
    /// Subscription built from a store purchase that also keeps the acknowledged flag, which
    /// NotifyFullFillmentAsync checks.
    /// </summary>
    public class PurchaseGoogle : BffGoogleSubscription
    {
        public PurchaseGoogle(Purchase purchase)
        {
            VendorType = BffGoogleSubscriptionVendorType.GOOGLE;
            PackageName = purchase.PackageName;
            PurchaseToken = purchase.PurchaseToken;
            SubscriptionId = purchase.Sku;
            IsAcknowledged = purchase.IsAcknowledged;
        }

        public bool IsAcknowledged { get; set; }
    }
}
