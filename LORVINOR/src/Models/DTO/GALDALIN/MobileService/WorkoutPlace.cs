namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Where a sport is done (BffSportWorkout.Places, Sport.Places; no file held it).
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    public enum WorkoutPlace
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Gym")]
        Gym,
        [System.Runtime.Serialization.EnumMember(Value = @"Other")]
        Other,
    }
}
