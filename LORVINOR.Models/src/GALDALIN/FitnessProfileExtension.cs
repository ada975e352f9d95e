/*
 * Converts fitness profile values between the member profile enums and the service DTO enums, in
 * both directions. Outgoing conversions use a fallback for any value they do not list: STAY_ACTIVE
 * for goals, BEGINNER for experience, and null for units. Incoming conversions take nullable
 * service values and return the profile enum's None member for null or unlisted input. As a
 * result, a goal or experience of None comes back as StayActive or Beginner after a round trip,
 * while units of None survive a round trip unchanged.
 */
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Models.GALDALIN
{
    public static class FitnessProfileExtension
    {
        /// <summary>
        /// Only four goals are mapped explicitly. StayActive, None and any other value all become
        /// STAY_ACTIVE.
        /// </summary>
        public static FitnessGoal ToGALDALINFitnessGoal(this MemberProfile.FitnessGoals realmFitnessGoal)
        {
            switch (realmFitnessGoal)
            {
                case MemberProfile.FitnessGoals.IncreaseStrength:
                    return FitnessGoal.BUILD_MUSCLE;
                case MemberProfile.FitnessGoals.BoostEndurance:
                    return FitnessGoal.IMPROVE_ENDURANCE;
                case MemberProfile.FitnessGoals.ImproveFlexibility:
                    return FitnessGoal.IMPROVE_FLEXIBILITY;
                case MemberProfile.FitnessGoals.LoseWeight:
                    return FitnessGoal.LOSE_WEIGHT;
                default:
                    return FitnessGoal.STAY_ACTIVE;
            }
        }

        public static MemberProfile.FitnessGoals ToRealmFitnessGoal(this FitnessGoal? galdalinFitnessGoal)
        {
			// A null value, or a service value not listed below, falls through to None rather than
			// throwing.
			if (galdalinFitnessGoal != null)
			{
				// Example: BUILD_MUSCLE gives IncreaseStrength, and sending IncreaseStrength back
				// gives BUILD_MUSCLE again.
				switch (galdalinFitnessGoal.Value)
				{
					case FitnessGoal.BUILD_MUSCLE:
						return MemberProfile.FitnessGoals.IncreaseStrength;
					case FitnessGoal.IMPROVE_ENDURANCE:
						return MemberProfile.FitnessGoals.BoostEndurance;
					case FitnessGoal.IMPROVE_FLEXIBILITY:
						return MemberProfile.FitnessGoals.ImproveFlexibility;
					case FitnessGoal.LOSE_WEIGHT:
						return MemberProfile.FitnessGoals.LoseWeight;
					case FitnessGoal.STAY_ACTIVE:
						return MemberProfile.FitnessGoals.StayActive;
				}
			}

			return MemberProfile.FitnessGoals.None;
        }

        /// <summary>
        /// Beginner, None and any unlisted value all become BEGINNER, so an unset experience level
        /// is sent as a beginner level.
        /// </summary>
        public static ExperienceLevel ToGALDALINExperienceLevel(this MemberProfile.FitnessExperiences realmExperienceLevel)
        {
            switch (realmExperienceLevel)
            {
                case MemberProfile.FitnessExperiences.Intermediate:
                    return ExperienceLevel.INTERMEDIATE;
                case MemberProfile.FitnessExperiences.Advanced:
                    return ExperienceLevel.ADVANCED;
                default:
                    return ExperienceLevel.BEGINNER;
            }
        }

        /// <summary>
        /// Unlike the outgoing direction, this one never guesses a level. Null or an unlisted value
        /// gives None.
        /// </summary>
        public static MemberProfile.FitnessExperiences ToRealmFitnessExperienceLevel(this ExperienceLevel? galdalinExperienceLevel)
        {
			if (galdalinExperienceLevel != null)
			{
				switch (galdalinExperienceLevel.Value)
				{
					case ExperienceLevel.BEGINNER:
						return MemberProfile.FitnessExperiences.Beginner;
					case ExperienceLevel.INTERMEDIATE:
						return MemberProfile.FitnessExperiences.Intermediate;
					case ExperienceLevel.ADVANCED:
						return MemberProfile.FitnessExperiences.Advanced;
				}
			}

			return MemberProfile.FitnessExperiences.None;
        }

        /// <summary>
        /// Null or an unlisted unit gives None.
        /// </summary>
        public static MemberProfile.HeightUnits ToRealmHeightUnit(this HeightUnit? galdalinHeightUnit)
        {
			if (galdalinHeightUnit != null)
			{
				switch (galdalinHeightUnit.Value)
				{
					case HeightUnit.INCHES:
						return MemberProfile.HeightUnits.Inch;
					case HeightUnit.CENTIMETERS:
						return MemberProfile.HeightUnits.Centimeter;
				}
			}

			return MemberProfile.HeightUnits.None;
        }

        /// <summary>
        /// Returns null instead of a fallback unit, so an unset height unit produces no service
        /// value at all.
        /// </summary>
        public static HeightUnit? ToGALDALINHeightUnit(this MemberProfile.HeightUnits realmHeightUnit)
        {
            switch (realmHeightUnit)
            {
                case MemberProfile.HeightUnits.Inch:
                    return HeightUnit.INCHES;
                case MemberProfile.HeightUnits.Centimeter:
                    return HeightUnit.CENTIMETERS;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Null or an unlisted unit gives None, which ToGALDALINWeightUnit turns back into null.
        /// </summary>
        public static MemberProfile.WeightUnits ToRealmWeightUnit(this WeightUnit? galdalinWeightUnit)
        {
			if (galdalinWeightUnit != null)
			{
				switch (galdalinWeightUnit.Value)
				{
					case WeightUnit.POUNDS:
						return MemberProfile.WeightUnits.Pound;
					case WeightUnit.KILOGRAMS:
						return MemberProfile.WeightUnits.Kilogram;
				}
			}

			return MemberProfile.WeightUnits.None;
        }

        /// <summary>
        /// Returns null for None or any other unlisted unit, instead of picking a default unit.
        /// </summary>
        public static WeightUnit? ToGALDALINWeightUnit(this MemberProfile.WeightUnits realmWeightUnit)
        {
            switch (realmWeightUnit)
            {
                case MemberProfile.WeightUnits.Pound:
                    return WeightUnit.POUNDS;
                case MemberProfile.WeightUnits.Kilogram:
                    return WeightUnit.KILOGRAMS;
                default:
                    return null;
            }
        }
    }
}
