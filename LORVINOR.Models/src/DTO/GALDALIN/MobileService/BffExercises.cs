namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The exercise library (IMobileService.GetExercisesAsync; no file held it).
    /// </summary>
    public partial class BffExercises
    {
        [Newtonsoft.Json.JsonProperty("exercises", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.ObjectModel.ObservableCollection<BffExercise> Exercises { get; set; }
    }
}
