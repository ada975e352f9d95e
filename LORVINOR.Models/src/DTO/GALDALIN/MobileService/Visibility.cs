namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The dates between which a workout is shown (BffRoutine.Visibility, BffWorkoutDetails.Visibility; no file held it).
    /// </summary>
    public partial class Visibility
    {
        [Newtonsoft.Json.JsonProperty("startDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? StartDate { get; set; }

        [Newtonsoft.Json.JsonProperty("endDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? EndDate { get; set; }
    }
}
