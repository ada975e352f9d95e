/*
 * Declares the three sharing kinds, Workout, WeekGlance and MonthGlance, as named enum constants.
 */
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public enum SharingType
    {
        Workout,
        WeekGlance,
        MonthGlance
    }
}
