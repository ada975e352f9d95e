/*
 * Holds activity enums in a partial static class: activity types with aliases, and categories
 * tagged through EnumHelper with display names, NONE having none.
 */
using LORVINOR.Utilities;
using LORVINOR.Core.Extensions;

namespace LORVINOR.Models
{
    public static partial class ActivityModelExtension
    {
        public enum ActivityTypes
        {
            Sport,
            Routine,
            None,
            EndWorkout,
            /// <summary>
            /// Regular and Workout are aliases equal to Sport (0) and Routine (1), so they compare,
            /// parse and convert identically.
            /// </summary>
            Regular = Sport,
            Workout = Routine
        }

        public enum ActivityCategory
        {
            [EnumHelper(DisplayName = null)]
            NONE,
            [EnumHelper(DisplayName = "Cardio")]
            Cardio,
            [EnumHelper(DisplayName = "Core")]
            Core,
            [EnumHelper(DisplayName = "Endurance")]
            Endurance,
            [EnumHelper(DisplayName = "Flexibility")]
            Flexibility,
            [EnumHelper(DisplayName = "Strength")]
            Strength
        }
    }
}
