namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// An intensity level of a sport, with its MET value (BffSportWorkout.IntensityLevels; no file held it).
    /// </summary>
    public partial class StandardIntensity
    {
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("met", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? Met { get; set; }
    }
}
