/*
 * Lists activity kinds; None comes last, so the default is Sport (0).
 */
namespace LORVINOR.Models
{
    public enum ActivityTypes
    {
        Sport,
        Routine,
        None
    }
}
