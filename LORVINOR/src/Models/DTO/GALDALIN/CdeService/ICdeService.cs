using System.Net.Http;
using System.Threading.Tasks;
using LORVINOR.Models.DTO.GALDALIN.CdeService;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using LORVINOR.Utilities;
using System.Runtime.CompilerServices;

namespace LORVINOR.Models.DTO.GALDALIN.CdeService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface ICdeService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse> CancelMembershipAsync(string galdalinMembershipId, BffCancelMembershipRequest body);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="ServiceException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse> CancelMembershipAsync(string galdalinMembershipId, BffCancelMembershipRequest body, System.Threading.CancellationToken cancellationToken);

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse> UpdateBillingInfoAsync(UpdateBillingInfoRequest body);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="ServiceException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse> UpdateBillingInfoAsync(UpdateBillingInfoRequest body, System.Threading.CancellationToken cancellationToken);

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<GaldalinPaymentResponse>> MakePaymentAsync(BffPayment body);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="ServiceException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<GaldalinPaymentResponse>> MakePaymentAsync(BffPayment body, System.Threading.CancellationToken cancellationToken);

        /// <param name="type">The payment method type of the payment method.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<GaldalinPaymentMethodsResponse>> GetPaymentMethodsDetailsAsync(PaymentType? type);

        /// <param name="type">The payment method type of the payment method.</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<GaldalinPaymentMethodsResponse>> GetPaymentMethodsDetailsAsync(PaymentType? type, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ServiceException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<BffAddPaymentMethodResponse>> AddPaymentMethodsAsync(BffAddPaymentMethodRequest body);

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="ServiceException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<BffAddPaymentMethodResponse>> AddPaymentMethodsAsync(BffAddPaymentMethodRequest body, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<BillingInfoDetails>> GetBillingInformationAsync();

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<BillingInfoDetails>> GetBillingInformationAsync(System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<GaldalinPaymentMethods>> GetPaymentMethodsAsync();

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<GaldalinPaymentMethods>> GetPaymentMethodsAsync(System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ServiceException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<PublicCryptoSettings>> GetPublicCryptoSettingsAsync();

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="ServiceException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<PublicCryptoSettings>> GetPublicCryptoSettingsAsync(System.Threading.CancellationToken cancellationToken);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<string>> GetClusterTypeAsync();

        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Threading.Tasks.Task<GALDALINResponse<string>> GetClusterTypeAsync(System.Threading.CancellationToken cancellationToken);

    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
	[Newtonsoft.Json.JsonConverter(typeof(DefaultEnumConverter))]
	public enum PaymentType
	{
		[System.Runtime.Serialization.EnumMember(Value = "ACH")]
		ACH = 0,

		[System.Runtime.Serialization.EnumMember(Value = "CREDIT_CARD")]
		CREDIT_CARD = 1,

	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.18.2.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v13.0.0.0))")]
	[Newtonsoft.Json.JsonConverter(typeof(DefaultEnumConverter))]
	public enum PaymentSlot
	{
		[System.Runtime.Serialization.EnumMember(Value = "AlternateBilling")]
		AlternateBilling = 0,

		[System.Runtime.Serialization.EnumMember(Value = "CardOnFile")]
		CardOnFile = 1,

		[System.Runtime.Serialization.EnumMember(Value = "ClubBilling")]
		ClubBilling = 2,

		[System.Runtime.Serialization.EnumMember(Value = "ClubAccount")]
		ClubAccount = 3,

	}

}
