using LORVINOR.Core.Extensions;
using PropertyChanged;
using Realms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LORVINOR.Models
{
	[Preserve(AllMembers = true)]
	public partial class MemberProfile : IRealmObject
    {
        #region Public Enumerations
        public enum FitnessGoals
		{
            /// <summary>
            /// None has no display name and stands for "not chosen"; the numbers 0 to 5 should stay
            /// fixed once in use.
            /// </summary>
            [EnumHelper(DisplayName = null)]
            None = 0,

            [EnumHelper(DisplayName = "Lose Weight", StringResourceId = "LoseWeightText")]
			LoseWeight = 1,

            [EnumHelper(DisplayName = "Increase Strength", StringResourceId = "IncreaseStrengthText")]
            IncreaseStrength = 2,

            [EnumHelper(DisplayName = "Stay Active", StringResourceId = "StayActiveText")]
            StayActive = 3,

            [EnumHelper(DisplayName = "Boost Endurance", StringResourceId = "BoostEnduranceText")]
            BoostEndurance = 4,

            [EnumHelper(DisplayName = "Improve Flexibility", StringResourceId = "ImproveFlexibilityText")]
            ImproveFlexibility = 5
        }

        public enum FitnessExperiences
        {
            /// <summary>
            /// Unlike the other values, None here carries a StringResourceId and image.
            /// </summary>
            [EnumHelper(DisplayName = null, StringResourceId = "NotSet", ImageName = "None.png")]
            None = 0,

            [EnumHelper(DisplayName = "Beginner", StringResourceId = "BeginnerText", ImageName = "Beginner.png")]
			Beginner = 1,

            [EnumHelper(DisplayName = "Intermediate", StringResourceId = "IntermediateText", ImageName = "Intermediate.png")]
            Intermediate = 2,

            [EnumHelper(DisplayName = "Advanced", StringResourceId = "AdvancedText", ImageName = "Advanced.png")]
            Advanced = 3,

            /// <summary>
            /// AllLevels has no ImageName, so any code that looks up an image must cope with it
            /// missing.
            /// </summary>
            [EnumHelper(DisplayName = "All Levels", StringResourceId = "AllLevelsText")]
            AllLevels = 4
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Primary key in Realm: each stored profile needs a distinct ID, and changing it means a
        /// different object.
        /// </summary>
        [DoNotNotify]
        [PrimaryKey]
        public string ID { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        [DoNotNotify]
        public byte[] ProfilePicture { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Ignored by Realm, so this value is not stored; FitnessGoalString is what persists.
        /// </summary>
        [Ignored]
        public FitnessGoals? FitnessGoal { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        [Ignored]
        public FitnessExperiences? FitnessExperience { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Not persisted either; WeightUnitString is the stored form.
        /// </summary>
        [Ignored]
        public WeightUnits WeightUnit { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        [Ignored]
        public HeightUnits HeightUnit { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// DoNotNotify keeps PropertyChanged.Fody from weaving change events into this setter.
        /// </summary>
        [DoNotNotify]
        public string FitnessGoalString { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        [DoNotNotify]
        public string FitnessExperienceString { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        [DoNotNotify]
        public string WeightUnitString { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        [DoNotNotify]
        public string HeightUnitString { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Nullable, so an unset height stays null instead of becoming 0.
        /// </summary>
        [DoNotNotify]
        public double? Height { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        [DoNotNotify]
        public double? Weight { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        [DoNotNotify]
        public string MotivationCode { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        [DoNotNotify]
        public string MotivationMessage { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        #endregion

        #region Private Functions
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            // The null check lets this run safely when nobody has subscribed.
            this.propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
