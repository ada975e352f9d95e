/*
 * Two routine formats; LongForm is 0 and is therefore the default value.
 */
namespace LORVINOR.Models
{
    public enum RoutineFormat
    {
        LongForm,
        Informational
    }
}
