namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// The kind of an activities survey question (GaldalinActivitiesSurveyQuestion.Type; no file held it, and no caller names a value, so it has none yet).
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(LORVINOR.Utilities.DefaultEnumConverter))]
    public enum ActivitiesSurveyQuestionType
    {
    }
}
