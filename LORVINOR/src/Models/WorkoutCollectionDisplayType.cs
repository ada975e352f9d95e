/*
 * Collection layouts; Standard is 0 and is therefore the default value.
 */
namespace LORVINOR.Models
{
    public enum WorkoutCollectionDisplayType
    {
        Standard,
        Vertical,
        Rectangle,
        Square
    }
}
