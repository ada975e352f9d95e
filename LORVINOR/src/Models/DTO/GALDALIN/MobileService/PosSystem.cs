namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The point-of-sale system of a club (BffExtendedClub.PosSystem; no file held it, and no caller names a value, so it has none yet).
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    public enum PosSystem
    {
    }
}
