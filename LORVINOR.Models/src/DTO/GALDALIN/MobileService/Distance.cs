namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// A distance with its unit (BffActivity.DistanceTraveled; no file held it).
    /// </summary>
    public partial class Distance
    {
        [Newtonsoft.Json.JsonProperty("value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? Value { get; set; }

        [Newtonsoft.Json.JsonProperty("unit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DistanceUnit? Unit { get; set; }
    }
}
