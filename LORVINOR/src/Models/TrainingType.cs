/*
 * Training content kinds; Workout is 0 and is therefore the default value.
 */
namespace LORVINOR.Models
{
    public enum TrainingType
    {
        Workout,
        Program,
        Collection,
        Tutorial,
        InformationalVideo
    }
}
