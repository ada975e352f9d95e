namespace LORVINOR.Models.DTO.GALDALIN.CdeService
{
    /// <summary>
    /// A payment slot's validation status (GaldalinValidationStatus; no file held it, and no caller names a value, so it has none yet).
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    public enum GaldalinPaymentMethodStatus
    {
    }
}
