/*
 * Groups the activity enums under ActivityModelExtension: equipment, body parts, intensity units
 * and distance units. Equipment and BodyPart members carry EnumHelper attributes holding a display
 * name and a string resource id, and most equipment members also carry an image name. The unit
 * enums carry no attributes. All values except the Km alias are implicit, so each member's number
 * is its position in the list.
 */
using LORVINOR.Core.Extensions;

namespace LORVINOR.Models
{
    public static partial class ActivityModelExtension
    {
        /// <summary>
        /// Numbers follow declaration order, from BattleRope (0) to None (25). Inserting or
        /// reordering members changes the number of every member after it, and default(Equipment)
        /// is BattleRope, not None.
        /// </summary>
        public enum Equipment
        {
            [EnumHelper(DisplayName = "Battle Rope", StringResourceId = "BattleRopeText", ImageName = "ic_equipment_battle_rope")]
            BattleRope,

            [EnumHelper(DisplayName = "Bodyweight", StringResourceId = "BodyweightText", ImageName = "ic_equipment_body_weight")]
            Bodyweight,

            [EnumHelper(DisplayName = "Bosu Ball", StringResourceId = "BosuBallText", ImageName = "ic_equipment_bosu_ball")]
            BosuBall,

            [EnumHelper(DisplayName = "Dip Bar", StringResourceId = "DipBarText", ImageName = "ic_equipment_dip_bar")]
            DipBar,

            [EnumHelper(DisplayName = "Dumbbell", StringResourceId = "DumbbellText", ImageName = "ic_equipment_dumbbell")]
            Dumbbell,

            [EnumHelper(DisplayName = "Kettlebell", StringResourceId = "KettlebellText", ImageName = "ic_equipment_kettlebell")]
            Kettlebell,

            [EnumHelper(DisplayName = "Mat", StringResourceId = "MatText", ImageName = "ic_equipment_mat")]
            Mat,

            [EnumHelper(DisplayName = "Medicine Ball", StringResourceId = "MedicineBallText", ImageName = "ic_equipment_medicine_ball")]
            MedicineBall,

            [EnumHelper(DisplayName = "Resistance Band", StringResourceId = "ResistanceBandText", ImageName = "ic_equipment_resistance_band")]
            ResistanceBand,

            [EnumHelper(DisplayName = "Stability Ball", StringResourceId = "StabilityBallText", ImageName = "ic_equipment_stability_ball")]
            StabilityBall,

            [EnumHelper(DisplayName = "Step", StringResourceId = "StepText", ImageName = "ic_equipment_step")]
            Step,

            [EnumHelper(DisplayName = "Step Platform", StringResourceId = "StepPlatformText", ImageName = "ic_equipment_step_platform")]
            StepPlatform,

            [EnumHelper(DisplayName = "Strength Band", StringResourceId = "StrengthBandText", ImageName = "ic_equipment_strength_band")]
            StrengthBand,

            [EnumHelper(DisplayName = "TRX", StringResourceId = "TRXText", ImageName = "ic_equipment_trx")]
            TRX,

            [EnumHelper(DisplayName = "Cable", StringResourceId = "CableText", ImageName = "ic_equipment_cable_machine")]
            Cable,

            [EnumHelper(DisplayName = "Machine", StringResourceId = "MachineText", ImageName = "ic_equipment_gym_machine")]
            Machine,

            /// <summary>
            /// PullupBar and RopePull both use the generic default fitness image, so the two show
            /// the same icon.
            /// </summary>
            [EnumHelper(DisplayName = "Pull-Up Bar", StringResourceId = "PullUpBarText", ImageName = "ic_equipment_default_fitness")]
            PullupBar,

            [EnumHelper(DisplayName = "Rope Pull", StringResourceId = "RopePullText", ImageName = "ic_equipment_default_fitness")]
            RopePull,

            [EnumHelper(DisplayName = "Bike", StringResourceId = "BikeText", ImageName = "ic_equipment_bike")]
            Bike,

            [EnumHelper(DisplayName = "Treadmill", StringResourceId = "TreadmillText", ImageName = "ic_equipment_treadmill")]
            Treadmill,

            [EnumHelper(DisplayName = "Elliptical", StringResourceId = "EllipticalText", ImageName = "ic_equipment_elliptical")]
            Elliptical,

            [EnumHelper(DisplayName = "Strength Machines", StringResourceId = "StrengthMachinesText", ImageName = "ic_equipment_strength_machines")]
            StrengthMachines,

            [EnumHelper(DisplayName = "Chair", StringResourceId = "ChairText", ImageName = "ic_equipment_chair")]
            Chair,

            [EnumHelper(DisplayName = "Step Mill", StringResourceId = "StepMillText", ImageName = "ic_equipment_step_mill")]
            StepMill,

            /// <summary>
            /// NoEquipment and None are distinct values: NoEquipment (24) has its own label and
            /// image, while None (25) has a label but no ImageName.
            /// </summary>
            [EnumHelper(DisplayName = "No Equipment", StringResourceId = "NoEquipmentText", ImageName = "ic_equipment_no_equipment")]
            NoEquipment,


            [EnumHelper(DisplayName = "None", StringResourceId = "NoneText")]
            None
        }

        /// <summary>
        /// Members are upper case and FULL_BODY contains an underscore, so ToString differs from
        /// the display name, for example FULL_BODY versus Full Body. default(BodyPart) is ABS.
        /// </summary>
        public enum BodyPart
        {
            [EnumHelper(DisplayName = "Abs", StringResourceId = "AbsText")]
            ABS,

            [EnumHelper(DisplayName = "Arms", StringResourceId = "ArmsText")]
            ARMS,

            [EnumHelper(DisplayName = "Back", StringResourceId = "BackText")]
            BACK,

            [EnumHelper(DisplayName = "Glutes", StringResourceId = "GlutesText")]
            GLUTES,

            [EnumHelper(DisplayName = "Chest", StringResourceId = "ChestText")]
            CHEST,

            [EnumHelper(DisplayName = "Hips", StringResourceId = "HipsText")]
            HIPS,

            [EnumHelper(DisplayName = "Legs", StringResourceId = "LegsText")]
            LEGS,

            [EnumHelper(DisplayName = "Shoulders", StringResourceId = "ShouldersText")]
            SHOULDERS,

            [EnumHelper(DisplayName = "Core", StringResourceId = "CoreText")]
            CORE,

            [EnumHelper(DisplayName = "Full Body", StringResourceId = "FullBodyText")]
            FULL_BODY
        }

        /// <summary>
        /// Carries no attributes; NONE is 0 and is therefore the default value.
        /// </summary>
        public enum IntensityUnits
        {
            NONE,
            MPH,
            KPH,
            MET
        }

        /// <summary>
        /// None sits at 2, so the default DistanceUnit is Miles (0), not None.
        /// </summary>
        public enum DistanceUnit
        {
            Miles,
            Kilometers,
            None,
            /// <summary>
            /// Km is an alias of Kilometers: both equal 1 and compare equal.
            /// </summary>
            Km = Kilometers
        }
    }
}
