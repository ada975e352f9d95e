/*
 * Defines one fixed spelling for each sport or activity as a public constant lowercase string, so
 * other code can compare against these names instead of repeating literals. Because each member is
 * a const, its value is copied into any calling assembly when that assembly is compiled, so
 * changing a value means rebuilding those callers too.
 */
namespace LORVINOR.Models
{
    public class SportNames
    {
        public const string AmericanFootball = "american football";
        /// <summary>
        /// These two values end in the word other and sit above the alphabetical run that follows.
        /// </summary>
        public const string AppleHealthOther = "apple health other";
        public const string FibitOther = "fitbit other";

        /// <summary>
        /// From here on, entries follow the alphabetical order of their values, and every value in
        /// the class is distinct, so each string maps back to one name.
        /// </summary>
        public const string ArmErgometer = "arm ergometer";
        public const string Baseball = "baseball";
        public const string Basketball = "basketball";
        public const string Boxing = "boxing";
        public const string Dancing = "dancing";
        public const string EllipticalTrainer = "elliptical trainer";
        public const string Golf = "golf";
        public const string Hiking = "hiking";
        public const string IceHockey = "ice hockey";
        public const string IceSkating = "ice skating";
        public const string IndoorCycling = "indoor cycling";
        public const string JumpingRope = "jumping rope";
        public const string Kayaking = "kayaking";
        public const string Lacrosse = "lacrosse";
        public const string MartialArts = "martial arts";
        public const string MountainBiking = "mountain biking";
        public const string Pilates = "pilates";
        public const string Racquetball = "racquetball";
        public const string RoadCycling = "road cycling";
        public const string RockClimbing = "rock climbing";
        public const string Rollerblading = "rollerblading";
        public const string Rowing = "rowing";
        public const string Running = "running";
        /// <summary>
        /// This value starts with the Running value, so a prefix or contains test for running
        /// matches both, while an exact comparison keeps them apart.
        /// </summary>
        public const string RunningFast = "running fast";
        /// <summary>
        /// The two skiing values join their words with a spaced hyphen, unlike the plain spaces
        /// elsewhere, so any input compared against them needs that exact spacing.
        /// </summary>
        public const string SkiingCrossCountry = "skiing - cross country";
        public const string SkiingDownhill = "skiing - downhill";
        public const string Soccer = "soccer";
        public const string Softball = "softball";
        public const string Stairstepper = "stairstepper";
        public const string Stretching = "stretching";
        public const string Surfing = "surfing";
        public const string Swimming = "swimming";
        public const string TaiChi = "tai chi";
        public const string Tennis = "tennis";
        public const string Treadmill = "treadmill";
        public const string Volleyball = "volleyball";
        public const string Walking = "walking";

        public const string WaterAerobics = "water aerobics";

        public const string WaterSkiing = "water skiing";
        public const string Weightlifting = "weightlifting";
        public const string Yoga = "yoga";
    }
}
