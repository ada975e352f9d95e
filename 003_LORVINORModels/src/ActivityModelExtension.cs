using LORVINOR.Utilities;

namespace LORVINOR.Models
{
    /// <summary>
    /// Enums are nested here to keep them apart from the same-named MobileService enums.
    /// </summary>
    public static class ActivityModelExtension
    {
        /// <summary>
        /// None is last, so default(ActivityTypes) is Sport, not None.
        /// </summary>
        public enum ActivityTypes
        {
            Sport,
            Routine,
            None
        }

        public enum ActivityCategory
        {
            /// <summary>
            /// Only member whose DisplayName is null.
            /// </summary>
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

        /// <summary>
        /// Numbers differ from MobileService BodyPart: CORE is 8 here and 9 there, FULL_BODY 9 here
        /// and 8 there. Convert by name, never by cast.
        /// </summary>
        public enum BodyPart
        {

            [EnumHelper(DisplayName = "Abs")]
            ABS,
            [EnumHelper(DisplayName = "Arms")]
            ARMS,
            [EnumHelper(DisplayName = "Back")]
            BACK,
            [EnumHelper(DisplayName = "Glutes")]
            GLUTES,
            [EnumHelper(DisplayName = "Chest")]
            CHEST,
            [EnumHelper(DisplayName = "Hips")]
            HIPS,
            [EnumHelper(DisplayName = "Legs")]
            LEGS,
            [EnumHelper(DisplayName = "Shoulders")]
            SHOULDERS,
            [EnumHelper(DisplayName = "Core")]
            CORE,
            [EnumHelper(DisplayName = "Full Body")]
            FULL_BODY
        }

        /// <summary>
        /// None is last, so default(DistanceUnit) is Miles. IntensityUnits, by contrast, defaults
        /// to NONE.
        /// </summary>
        public enum DistanceUnit
        {
            Miles,
            Kilometers,
            None
        }

        public enum IntensityUnits
        {
            NONE,
            MPH,
            KPH
        }

        /// <summary>
        /// Order and numbers differ from MobileService Equipment (DipBar is 3 here, DIP_BAR 12
        /// there), so a cast maps to the wrong item.
        /// </summary>
        public enum Equipment
        {
            [EnumHelper(DisplayName = "Battle Rope", ImageName = "BattleRope.png")]
            BattleRope,
            [EnumHelper(DisplayName = "Bodyweight", ImageName = "Bodyweight.png")]
            Bodyweight,
            [EnumHelper(DisplayName = "Bosu Ball", ImageName = "BosuBall.png")]
            BosuBall,
            [EnumHelper(DisplayName = "Dip Bar", ImageName = "DipBar.png")]
            DipBar,
            [EnumHelper(DisplayName = "Dumbbell", ImageName = "Dumbbell.png")]
            Dumbbell,
            [EnumHelper(DisplayName = "Kettlebell", ImageName = "Kettlebell.png")]
            Kettlebell,
            /// <summary>
            /// Mat reuses the Bodyweight image.
            /// </summary>
            [EnumHelper(DisplayName = "Mat", ImageName = "Bodyweight.png")]
            Mat,
            [EnumHelper(DisplayName = "Medicine Ball", ImageName = "MedicineBall.png")]
            MedicineBall,
            [EnumHelper(DisplayName = "Resistance Band", ImageName = "ResistanceBand.png")]
            ResistanceBand,
            [EnumHelper(DisplayName = "Stability Ball", ImageName = "StabilityBall.png")]
            StabilityBall,
            [EnumHelper(DisplayName = "Step", ImageName = "Step.png")]
            Step,
            [EnumHelper(DisplayName = "Step Platform", ImageName = "StepPlatform.png")]
            StepPlatform,
            [EnumHelper(DisplayName = "Strength Band", ImageName = "StrengthBand.png")]
            StrengthBand,
            [EnumHelper(DisplayName = "TRX", ImageName = "TRX.png")]
            TRX,
            /// <summary>
            /// Cable, Machine, RopePull and None have no ImageName.
            /// </summary>
            [EnumHelper(DisplayName = "Cable")]
            Cable,
            [EnumHelper(DisplayName = "Machine")]
            Machine,
            [EnumHelper(DisplayName = "Pull-Up Bar", ImageName = "PullUpBar.png")]
            PullupBar,
            [EnumHelper(DisplayName = "Rope Pull")]
            RopePull,
            [EnumHelper(DisplayName = "Bike", ImageName = "RoadCycling.png")]
            Bike,
            [EnumHelper(DisplayName = "Treadmill", ImageName = "Treadmill.png")]
            Treadmill,
            [EnumHelper(DisplayName = "Elliptical", ImageName = "EllipticalTrainer.png")]
            Elliptical,
            [EnumHelper(DisplayName = "None")]
            None
        }
    }
}
