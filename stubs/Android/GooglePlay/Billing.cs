// Stand-in for Google Play Billing (Android.BillingClient.Api). No Play Store here: the client never connects
// (BillingUnavailable), so no product is found and nothing is ever bought: the app stays unpaid.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Android.BillingClient.Api
{
	public enum BillingResponseCode
	{
		Ok = 0,
		UserCanceled = 1,
		BillingUnavailable = 3,
		ItemAlreadyOwned = 7,
	}

	public interface IPurchasesUpdatedListener
	{
		void OnPurchasesUpdated (BillingResult billingResult, IList<Purchase> purchases);
	}

	public class BillingResult : Java.Lang.Object
	{
		public BillingResponseCode ResponseCode { get; set; }
	}

	public class Purchase : Java.Lang.Object
	{
		public string Sku { get; set; }
		public string PackageName { get; set; }
		public string PurchaseToken { get; set; }
		public bool IsAutoRenewing { get; set; }
		public bool IsAcknowledged { get; set; }
	}

	public class SkuDetails : Java.Lang.Object
	{
		public string Sku { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public long PriceAmountMicros { get; set; }
		public string PriceCurrencyCode { get; set; }
	}

	public class QuerySkuDetailsResult
	{
		public BillingResult Result { get; set; }
		public IList<SkuDetails> SkuDetails { get; set; }
	}

	public class PurchasesResult
	{
		public BillingResult BillingResult { get; set; }
		public IList<Purchase> PurchasesList { get; set; } = new List<Purchase> ();
	}

	public class SkuDetailsParams : Java.Lang.Object
	{
		public static Builder NewBuilder ()
		{
			return new Builder ();
		}

		public class Builder : Java.Lang.Object
		{
			public Builder SetSkusList (IList<string> skusList)
			{
				return this;
			}

			public Builder SetType (string type)
			{
				return this;
			}

			public SkuDetailsParams Build ()
			{
				return new SkuDetailsParams ();
			}
		}
	}

	public class AcknowledgePurchaseParams : Java.Lang.Object
	{
		public static Builder NewBuilder ()
		{
			return new Builder ();
		}

		public class Builder : Java.Lang.Object
		{
			public Builder SetPurchaseToken (string purchaseToken)
			{
				return this;
			}

			public AcknowledgePurchaseParams Build ()
			{
				return new AcknowledgePurchaseParams ();
			}
		}
	}

	public class BillingFlowParams : Java.Lang.Object
	{
		public static Builder NewBuilder ()
		{
			return new Builder ();
		}

		public class Builder : Java.Lang.Object
		{
			public Builder SetSkuDetails (SkuDetails skuDetails)
			{
				return this;
			}

			public BillingFlowParams Build ()
			{
				return new BillingFlowParams ();
			}
		}
	}

	public class BillingClient : Java.Lang.Object
	{
		static BillingResult Unavailable => new BillingResult { ResponseCode = BillingResponseCode.BillingUnavailable };

		public bool IsReady {
			// Always false; Play Billing's client is ready once a connection has been set up.
			get { return false; }
		}

		public static Builder NewBuilder (Context context)
		{
			return new Builder ();
		}

		public Task<BillingResult> StartConnectionAsync ()
		{
			return Task.FromResult (Unavailable);
		}

		public void EndConnection ()
		{
		}

		public Task<BillingResult> AcknowledgePurchaseAsync (AcknowledgePurchaseParams @params)
		{
			return Task.FromResult (Unavailable);
		}

		public Task<QuerySkuDetailsResult> QuerySkuDetailsAsync (SkuDetailsParams @params)
		{
			return Task.FromResult (new QuerySkuDetailsResult { Result = Unavailable, SkuDetails = new List<SkuDetails> () });
		}

		public PurchasesResult QueryPurchases (string skuType)
		{
			return new PurchasesResult { BillingResult = Unavailable };
		}

		public BillingResult LaunchBillingFlow (Activity activity, BillingFlowParams @params)
		{
			// Returns BillingUnavailable and shows nothing; Play Billing opens its purchase screen
			// and reports the outcome to the purchases-updated listener.
			return Unavailable;
		}

		public class Builder : Java.Lang.Object
		{
			public Builder EnablePendingPurchases ()
			{
				return this;
			}

			public Builder SetListener (IPurchasesUpdatedListener listener)
			{
				// The listener is not kept, so OnPurchasesUpdated is never called; Play Billing
				// calls it after each billing flow.
				return this;
			}

			public BillingClient Build ()
			{
				return new BillingClient ();
			}
		}
	}
}
