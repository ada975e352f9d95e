// Stands in for InAppPurchaseService (LORVINOR.Android/src/OSDepend/Android/InAppPurchaseService.cs, Google Play Billing):
// the store lists the products settings.json names (Device.StoreProducts, as the store's console would), but nothing
// is owned and no payment goes through: a purchase or a restore answers Failed, as the phone's service does when the
// billing flow ends without a purchase. The member stays unpaid; only a test's own call to SetPaid makes it answer paid.
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using LORVINOR.Core.Purchase;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;

namespace LORVINOR.Host
{
    public class HostInAppPurchaseService : IInAppPurchaseService
    {
        private AbstractBffSubscription paidSubscription;

        /// <summary>For tests only: the subscription the store then reports as bought.</summary>
        public void SetPaid(AbstractBffSubscription subscription)
        {
            paidSubscription = subscription;
        }

        public Task MakePurchase(string productId, Action<PurchaseState, AbstractBffSubscription> callback)
        {
            callback?.Invoke(paidSubscription != null ? PurchaseState.SuccessCompleted : PurchaseState.Failed, paidSubscription);
            return Task.CompletedTask;
        }

        public Task RestorePurchases(string productId, Action<PurchaseState, AbstractBffSubscription> callback)
        {
            callback?.Invoke(paidSubscription != null ? PurchaseState.Restored : PurchaseState.Failed, paidSubscription);
            return Task.CompletedTask;
        }

        public Task<bool> CheckProductAsync(string productId) => Task.FromResult(Product(productId) != null);

        public Task<ProductModel> GetProductInfo(string productId) => Task.FromResult(Product(productId));

        static ProductModel Product(string productId) =>
            HostServices.Device?["StoreProducts"]?.ToObject<ProductModel[]>()?.FirstOrDefault(p => p.ProductIdentifier == productId);

        /// <summary>The store's country; here this machine's region.</summary>
        public string GetStoreCountryCode() => RegionInfo.CurrentRegion.TwoLetterISORegionName;

        /// <summary>The phone's SIM or locale country; here this machine's region.</summary>
        public string GetUserCountryCode() => RegionInfo.CurrentRegion.TwoLetterISORegionName;

        public void Shutdown()
        {
        }
    }
}
