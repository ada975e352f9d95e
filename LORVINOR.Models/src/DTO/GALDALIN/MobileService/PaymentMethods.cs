namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The payment methods the member's club takes (IMobileService.GetPaymentMethodsAsync; no file held it).
    /// </summary>
    public partial class PaymentMethods
    {
        [Newtonsoft.Json.JsonProperty("supportedPaymentMethods", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<SupportedPaymentMethod> SupportedPaymentMethods { get; set; }
    }
}
