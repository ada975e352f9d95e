/*
 * Routine display formats, numbered 0 to 7 in declaration order.
 */
namespace LORVINOR.Models
{ 
    public enum RoutineFormat
    {
        Standard,
        LongForm,
        Informational,
        TSC,
        SingleExercise,
        Fullscreen,
        StartScreen,
        IntervalRunning
    }
}
