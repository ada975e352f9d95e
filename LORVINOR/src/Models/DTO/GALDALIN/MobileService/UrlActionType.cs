namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// How a URL action opens (Responses.cs; no file held it, and no caller names a value, so it has none yet).
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    public enum UrlActionType
    {
    }
}
