namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Gender as the point-of-sale system takes it (BffPosUserCreateRequest.Gender; no file held it, and no caller names a value, so it has none yet).
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    public enum PosGender
    {
    }
}
