/*
 * Holds a member's fitness profile as a Realm object with ID as its primary key. Goal, experience
 * and the units are stored as strings and exposed through typed wrappers marked Ignored. Each
 * wrapper parses its string when read, stores ToString() when assigned, and then raises
 * PropertyChanged through the event declared in the other part of the class. The stored properties
 * carry DoNotNotify, so PropertyChanged.Fody weaves no notifications for them.
 */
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
            [EnumHelper(DisplayName = null)]
            None = 0,

            /// <summary>
            /// Blank is an alias of None, since both equal 0, and either name parses back to 0.
            /// </summary>
            [EnumHelper(DisplayName = null)]
            Blank = None,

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
            [EnumHelper(DisplayName = null, StringResourceId = "NotSet", ImageName = "None.png")]
            None = 0,

            [EnumHelper(DisplayName = "Beginner", StringResourceId = "BeginnerText", ImageName = "Beginner.png")]
			Beginner = 1,

            [EnumHelper(DisplayName = "Intermediate", StringResourceId = "IntermediateText", ImageName = "Intermediate.png")]
            Intermediate = 2,

            [EnumHelper(DisplayName = "Advanced", StringResourceId = "AdvancedText", ImageName = "Advanced.png")]
            Advanced = 3,

            /// <summary>
            /// AllLevels has no ImageName, unlike the other experience levels.
            /// </summary>
            [EnumHelper(DisplayName = "All Levels", StringResourceId = "AllLevelsText")]
            AllLevels = 4
        }
        #endregion

        #region Public Properties
        [DoNotNotify]
        [PrimaryKey]
        public string ID { get; set; }

        [DoNotNotify]
        public byte[] ProfilePicture { get; set; }

        /// <summary>
        /// Returns null when no picture is stored. Otherwise each load of the image calls the
        /// factory, which opens a fresh MemoryStream over the same byte array.
        /// </summary>
        public Xamarin.Forms.ImageSource GetProfilePhotoImageSource() => ProfilePicture == null ? null : Xamarin.Forms.ImageSource.FromStream(() => new System.IO.MemoryStream(ProfilePicture));

        [Ignored]
        public FitnessGoals? FitnessGoal
        {
            // A null or unparseable string gives null. For example, "LoseWeight" gives LoseWeight
            // (1), and because TryParse also accepts numeric text, "2" gives IncreaseStrength.
            get => System.Enum.TryParse(FitnessGoalString, out FitnessGoals value) ? value : (FitnessGoals?)null;
            // Assigning null stores null. Otherwise the enum name is stored, not its number, so
            // renaming an enum member makes existing stored values read back as null.
            set { FitnessGoalString = value?.ToString(); RaisePropertyChanged(); }
        }

        [Ignored]
        public FitnessExperiences? FitnessExperience
        {
            get => System.Enum.TryParse(FitnessExperienceString, out FitnessExperiences value) ? value : (FitnessExperiences?)null;
            set { FitnessExperienceString = value?.ToString(); RaisePropertyChanged(); }
        }

        [Ignored]
        public WeightUnits WeightUnit
        {
            // Unlike goal and experience, the unit wrappers are not nullable, so a null or unknown
            // string reads as None.
            get => System.Enum.TryParse(WeightUnitString, out WeightUnits value) ? value : WeightUnits.None;
            // value.ToString() is never null, so assigning this property always stores a name,
            // even for None.
            set { WeightUnitString = value.ToString(); RaisePropertyChanged(); }
        }

        [Ignored]
        public HeightUnits HeightUnit
        {
            get => System.Enum.TryParse(HeightUnitString, out HeightUnits value) ? value : HeightUnits.None;
            set { HeightUnitString = value.ToString(); RaisePropertyChanged(); }
        }

        [DoNotNotify]
        public string FitnessGoalString { get; set; }

        [DoNotNotify]
        public string FitnessExperienceString { get; set; }

        [DoNotNotify]
        public string WeightUnitString { get; set; }

        [DoNotNotify]
        public string HeightUnitString { get; set; }

        [DoNotNotify]
        public double? Height { get; set; }

        [DoNotNotify]
        public double? Weight { get; set; }

        [DoNotNotify]
        public string MotivationCode { get; set; }

        [DoNotNotify]
        public string MotivationMessage { get; set; }

        /// <summary>
        /// A copy of the profile's values, detached from the stored object.
        /// </summary>
        public MemberProfile Clone() => (MemberProfile)MemberwiseClone();
        #endregion

        #region Private Functions
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            // CallerMemberName fills propertyName with the calling member's name, so the
            // FitnessGoal setter raises "FitnessGoal". The null-conditional operator skips the
            // call when no handler is subscribed.
            this.propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
