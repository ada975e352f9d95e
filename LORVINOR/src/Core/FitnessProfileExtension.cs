using System;
using LORVINOR.Models.MemberProfile;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Core
{
	/// <summary>
	/// This extension class performs several functions:
	/// 1. Convert from GALDALIN enum values to Realm enum values and vice versa
	/// 2. Ensure that the local Realm fitness enums only have valid values
	/// </summary>
	public static class FitnessProfileExtension
	{
		/// <summary>
		/// Maps a stored goal to the service goal. GetHealthy pairs with SpecificGoals, and NotSet
		/// or any other unmatched value becomes None.
		/// </summary>
		public static FitnessGoal ToGALDALINFitnessGoal(this FitnessGoals realmFitnessGoal)
		{
			switch (realmFitnessGoal)
			{
				case FitnessGoals.GetFit:
					return FitnessGoal.GetFit;
				case FitnessGoals.GetHealthy:
					return FitnessGoal.SpecificGoals;
				case FitnessGoals.GetStrong:
					return FitnessGoal.GetStrong;
				case FitnessGoals.GetToned:
					return FitnessGoal.GetToned;
				default:
					return FitnessGoal.None;
			}
		}

		/// <summary>
		/// Reverse of ToGALDALINFitnessGoal. A null or unmatched goal becomes NotSet, which keeps the
		/// stored value distinct from an explicit None.
		/// </summary>
		public static FitnessGoals ToRealmFitnessGoal(this FitnessGoal? galdalinFitnessGoal)
		{
			if (galdalinFitnessGoal != null)
			{
				switch (galdalinFitnessGoal)
				{
					case FitnessGoal.GetFit:
						return FitnessGoals.GetFit;
					case FitnessGoal.GetStrong:
						return FitnessGoals.GetStrong;
					case FitnessGoal.SpecificGoals:
						return FitnessGoals.GetHealthy;
					case FitnessGoal.GetToned:
						return FitnessGoals.GetToned;
					case FitnessGoal.None:
						return FitnessGoals.None;
				}
			}
			return FitnessGoals.NotSet;
		}

		/// <summary>
		/// The two sides are offset by one level: Fundamentals becomes Intermediate and
		/// Intermediate becomes Advanced. Any other value, Beginner included, becomes Fundamental.
		/// </summary>
		public static ExperienceLevel ToGALDALINExperienceLevel(this FitnessExperiences realmExperienceLevel)
		{
			switch (realmExperienceLevel)
			{
				case FitnessExperiences.Fundamentals:
					return ExperienceLevel.Intermediate;
				case FitnessExperiences.Intermediate:
					return ExperienceLevel.Advanced;
				default:
					return ExperienceLevel.Fundamental;
			}
		}

		/// <summary>
		/// Reverse of ToGALDALINExperienceLevel with the same one-level offset. Fundamental becomes
		/// None, and null or unmatched values become Beginner, not NotSet.
		/// </summary>
		public static FitnessExperiences ToRealmFitnessExperienceLevel(this ExperienceLevel? galdalinExperienceLevel)
		{
			if (galdalinExperienceLevel != null)
			{
				switch (galdalinExperienceLevel)
				{
					case ExperienceLevel.Fundamental:
						return FitnessExperiences.None;
					case ExperienceLevel.Intermediate:
						return FitnessExperiences.Fundamentals;
					case ExperienceLevel.Advanced:
						return FitnessExperiences.Intermediate;
				}
			}
			return FitnessExperiences.Beginner;
		}

		public static HeightUnits ToRealmHeightUnit(this HeightUnit? galdalinHeightUnit)
		{
			if (galdalinHeightUnit != null)
			{
				switch (galdalinHeightUnit)
				{
					case HeightUnit.Inch:
						return HeightUnits.inch;
					case HeightUnit.Cm:
						return HeightUnits.cm;
				}
			}

			return HeightUnits.NotSet;
		}

		/// <summary>
		/// Returns null for NotSet or any other unmatched unit, so the service sees the height unit
		/// as absent.
		/// </summary>
		public static HeightUnit? ToGALDALINHeightUnit(this HeightUnits realmHeightUnit)
		{
			switch (realmHeightUnit)
			{
				case HeightUnits.cm:
					return HeightUnit.Cm;
				case HeightUnits.inch:
					return HeightUnit.Inch;
			}
			return null;
		}

		public static WeightUnits ToRealmWeightUnit(this WeightUnit? galdalinWeightUnit)
		{
			if (galdalinWeightUnit != null)
			{
				switch (galdalinWeightUnit)
				{
					case WeightUnit.LB:
						return WeightUnits.lbs;
					case WeightUnit.KG:
						return WeightUnits.kg;
				}
			}

			return WeightUnits.NotSet;
		}

		/// <summary>
		/// Returns null for NotSet or any other unmatched unit, so the service sees the weight unit
		/// as absent.
		/// </summary>
		public static WeightUnit? ToGALDALINWeightUnit(this WeightUnits realmWeightUnit)
		{
			switch (realmWeightUnit)
			{
				case WeightUnits.kg:
					return WeightUnit.KG;
				case WeightUnits.lbs:
					return WeightUnit.LB;
			}
			return null;
		}
	}
}
