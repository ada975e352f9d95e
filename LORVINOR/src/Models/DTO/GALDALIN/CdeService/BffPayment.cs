namespace LORVINOR.Models.DTO.GALDALIN.CdeService
{
    /// <summary>
    /// Named by ICdeService only (no file held it); no caller sets or reads a field, so it carries what it is given.
    /// </summary>
    public partial class BffPayment
    {
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }
}
