/*
 * Describes an exercise video and the tags used to filter videos. Each ExerciseVideoAttribute
 * wraps one value from one of three enums (body part, equipment or fitness experience), and its
 * constructor records the matching category. The static helpers on ExerciseVideo build one such
 * tag for each enum value. The comparer treats two tags as equal only when they are the same
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORVINOR.Core.Extensions;
using System.Runtime.CompilerServices;

namespace LORVINOR.Models
{
    public class ExerciseVideo
    {
        public string Title { get; set; }
        /// <summary>
        /// ExerciseVideoAttribute overrides neither Equals nor GetHashCode, so this set keeps two
        /// tags built for the same body part as separate members.
        /// </summary>
        public HashSet<ExerciseVideoAttribute> Attributes { get; set; }
        public string VideoURL { get; set; }
        public string ThumbnailUrl { get; set; }
        public string Description { get; set; }
        public string GaldalinExerciseId { get; set; }
        public List<string> Tips { get; set; }

        /// <summary>
        /// One attribute a fitness experience (None left out), the difficulty filters.
        /// </summary>
        public static List<ExerciseVideoAttribute> GetVideoDifficultyTags()
            => Enum.GetValues<MemberProfile.FitnessExperiences>().Where(experience => experience != MemberProfile.FitnessExperiences.None).Select(experience => new ExerciseVideoAttribute(experience)).ToList();

        /// <summary>
        /// One attribute a type of equipment, the exercise type filters.
        /// </summary>
        public static List<ExerciseVideoAttribute> GetVideoExcerciseTypeTags()
            => Enum.GetValues<ActivityModelExtension.Equipment>().Select(equipment => new ExerciseVideoAttribute(equipment)).ToList();

        /// <summary>
        /// One attribute a body part, the muscle group filters.
        /// </summary>
        public static List<ExerciseVideoAttribute> GetVideoMuscleGroupTags()
            => Enum.GetValues<ActivityModelExtension.BodyPart>().Select(bodyPart => new ExerciseVideoAttribute(bodyPart)).ToList();
    }

    public class ExerciseVideoAttribute
    {
        private CategoryTypes _category;
        private ActivityModelExtension.BodyPart? _bodyPart;
        private MemberProfile.FitnessExperiences? _fitnessExperience;
        private ActivityModelExtension.Equipment? _equipment;
        private int _priority;

        /// <summary>
        /// The last three names are aliases, so the enum has only three values: BodyParts equals
        /// MuscleGroups, EquipmentTypes equals ExcerciseTypes and Fitness equals Difficulty.
        /// </summary>
        public enum CategoryTypes
        {
            MuscleGroups,
            ExcerciseTypes,
            Difficulty,
            BodyParts = MuscleGroups,
            EquipmentTypes = ExcerciseTypes,
            Fitness = Difficulty
        }

        public CategoryTypes CategoryType { get; set; }
        public string ResourceName { get; }
        public ActivityModelExtension.BodyPart? BodyPart { get; set; }
        public MemberProfile.FitnessExperiences? Experience { get; set; }
        public ActivityModelExtension.Equipment? Equipment { get; set; }
        public int Priority { get; set; }

        /// <summary>
        /// The display name of the value the attribute holds, e.g. "Arms" or "Beginner".
        /// </summary>
        public string Name => BodyPart?.DisplayName() ?? Equipment?.DisplayName() ?? Experience?.DisplayName();

        /// <summary>
        /// Leaves all three values null and CategoryType at its default MuscleGroups, so Name
        /// returns null.
        /// </summary>
        public ExerciseVideoAttribute() { }

        public ExerciseVideoAttribute(ActivityModelExtension.BodyPart bodyPart) { CategoryType = CategoryTypes.BodyParts; BodyPart = bodyPart; }

        public ExerciseVideoAttribute(ActivityModelExtension.Equipment type) { CategoryType = CategoryTypes.EquipmentTypes; Equipment = type; }

        public ExerciseVideoAttribute(MemberProfile.FitnessExperiences experience) { CategoryType = CategoryTypes.Fitness; Experience = experience; }
    }

    public class ExerciseVideoAttributeComparer : IEqualityComparer<ExerciseVideoAttribute>
    {
        public ExerciseVideoAttributeComparer() { }

        /// <summary>
        /// Identity equality: two distinct tags for the same equipment are not equal, while two
        /// nulls are.
        /// </summary>
        public bool Equals(ExerciseVideoAttribute x, ExerciseVideoAttribute y) => ReferenceEquals(x, y);

        /// <summary>
        /// The identity hash matches the reference test in Equals; null hashes to 0 instead of
        /// throwing.
        /// </summary>
        public int GetHashCode(ExerciseVideoAttribute obj) => obj == null ? 0 : RuntimeHelpers.GetHashCode(obj);
    }
}
