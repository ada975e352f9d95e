namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Whether a club is open (no file held it; the values the server's data holds).
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    public enum ClubStatus
    {
        [System.Runtime.Serialization.EnumMember(Value = @"OPEN")]
        OPEN,
        [System.Runtime.Serialization.EnumMember(Value = @"CLOSED")]
        CLOSED,
    }
}
