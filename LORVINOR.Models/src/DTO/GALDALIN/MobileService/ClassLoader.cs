namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The server's class loader as its API schema describes it (ApplicationContext.ClassLoader; no file held it);
    /// no caller reads a field, so it keeps what the server sends.
    /// </summary>
    public partial class ClassLoader
    {
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties { get; set; }
    }
}
