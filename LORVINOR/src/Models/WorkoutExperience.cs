/*
 * Lists workout experience categories, each tagged through EnumHelper with a display name and a
 * string resource id. Values are implicit, from CARDIO (0) to AUDIO_ONLY (17), so inserting a
 * member shifts the numbers of every member after it.
 */
using LORVINOR.Core.Extensions;

namespace LORVINOR.Models
{
    public enum WorkoutExperience
    {
        [EnumHelper(DisplayName = "Cardio", StringResourceId = "CardioText")]
        CARDIO,
        [EnumHelper(DisplayName = "Endurance", StringResourceId = "EnduranceText")]
        ENDURANCE,
        [EnumHelper(DisplayName = "Low-Impact", StringResourceId = "LowImpactText")]
        LOW_IMPACT,
        [EnumHelper(DisplayName = "Higher Intensity", StringResourceId = "HigherIntensityText")]
        HIGHER_INTENSITY,
        [EnumHelper(DisplayName = "Strength", StringResourceId = "StrengthText")]
        STRENGTH,
        [EnumHelper(DisplayName = "Mobility", StringResourceId = "MobilityText")]
        MOBILITY,
        [EnumHelper(DisplayName = "Agility", StringResourceId = "AgilityText")]
        AGILITY,
        [EnumHelper(DisplayName = "Mighty Minute", StringResourceId = "MightyMinuteText")]
        MIGHTY_MINUTE,
        /// <summary>
        /// ToString returns CARDIO_AND_HIIT, while the attribute carries Cardio And Hiit.
        /// </summary>
        [EnumHelper(DisplayName = "Cardio And Hiit", StringResourceId = "CardioAndHiitText")]
        CARDIO_AND_HIIT,
        [EnumHelper(DisplayName = "Progressive Series", StringResourceId = "ProgressiveSeriesText")]
        PROGRESSIVE_SERIES,
        [EnumHelper(DisplayName = "Mindfulness", StringResourceId = "MindfulnessText")]
        MINDFULNESS,
        [EnumHelper(DisplayName = "Flexibility", StringResourceId = "FlexibilityText")]
        FLEXIBILITY,
        [EnumHelper(DisplayName = "Destination", StringResourceId = "DestinationText")]
        DESTINATION,
        /// <summary>
        /// The member name contains an accented É, so text matched against member names needs that
        /// letter; the DisplayName is plain Barre.
        /// </summary>
        [EnumHelper(DisplayName = "Barre", StringResourceId = "BarreText")]
        BARRÉ,
        [EnumHelper(DisplayName = "Pilates", StringResourceId = "PilatesText")]
        PILATES,
        [EnumHelper(DisplayName = "Yoga", StringResourceId = "YogaText")]
        YOGA,
        [EnumHelper(DisplayName = "Education", StringResourceId = "EducationText")]
        EDUCATION,
        /// <summary>
        /// Labeled Audio only in sentence case, unlike the title-case labels of the other members.
        /// </summary>
        [EnumHelper(DisplayName = "Audio only", StringResourceId = "AudioOnlyText")]
        AUDIO_ONLY
    }
}
