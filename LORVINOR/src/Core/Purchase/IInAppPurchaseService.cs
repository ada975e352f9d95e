/*
 * Declares the in-app store contract. Purchase and restore calls report their progress through a
 * callback that receives a PurchaseState and an AbstractBffSubscription. The contract also covers
 * product lookups, the store and user country codes, and a Shutdown call.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.OSDepend;

namespace LORVINOR.Core.Purchase
{
    public interface IInAppPurchaseService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task MakePurchase(string productId, Action<PurchaseState, AbstractBffSubscription> callback);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task RestorePurchases(string productId, Action<PurchaseState, AbstractBffSubscription> callback);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> CheckProductAsync(string productId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<ProductModel> GetProductInfo(string productId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetStoreCountryCode();

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetUserCountryCode();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Shutdown();
    }

    /// <summary>
    /// Several names are aliases that share one value: Success, Completed, PurchasedSuccess and
    /// RequestSucceeded all equal SuccessCompleted (3). They cannot appear as separate case labels,
    /// and ToString on 3 may return any one of the shared names.
    /// </summary>
    public enum PurchaseState
    {
        None,
        AlreadyInProgress,
        InProgress,
        SuccessCompleted,
        Failed,
        Restored,
        ServiceError,
        DeferredSuccess,
        RestoredNone,
        RestorePurchaseError,
        PurchasedSuccess = SuccessCompleted,
        RequestSucceeded = SuccessCompleted,
        RestoredSuccess = Restored,
        Success = SuccessCompleted,
        Completed = SuccessCompleted,
        NotAvailable = ServiceError,
        RestorationFailure = Failed
    }

    /// <summary>
    /// Backed by ulong rather than int, with values from None (0) to FreeTrial (3).
    /// </summary>
    public enum ProductDiscountPaymentMode : ulong
    {
        None,
        PayAsYouGo,
        PayUpFront,
        FreeTrial
    }
}
