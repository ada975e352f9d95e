using LORVINOR.Core.Services;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using static LORVINOR.Models.SportNameConverter;

namespace LORVINOR.Models
{
    /// <summary>
    /// Outside code can set a sport's fields, but this class exposes none of them for reading.
    /// </summary>
    public class Sport
    {
        private string _name;
        private string _sportID;
        private ActivityMedia _media;
        private ObservableCollection<IntensityLevel> _intensityLevels;
        private List<WorkoutPlace> _places;

        public string SportID { private get; set; }
        public string Name { private get; set; }

        public ActivityMedia Media { private get; set; }
        public ObservableCollection<IntensityLevel> IntensityLevels { private get; set; }
        /// <summary>
        /// This field sits among the public properties, away from the other private fields above.
        /// </summary>
        private bool _addVisible;
        public bool AddVisible { private get; set; }
        public List<WorkoutPlace> Places { private get; set; }
    }

    /// <summary>
    /// The values are lowercase display-style names, not identifiers. They contain spaces, and the
    /// two skiing entries use " - " between words. Code that matches sport names must use these
    /// exact strings, including case and spacing. These are const strings, so the compiler copies
    /// each value into every assembly that uses it, and changing a value requires rebuilding those
    /// assemblies. RunningFast is a separate entry from Running, so the two names never match each
    /// other.
    /// </summary>
    public class SportNames
    {
        public const string AmericanFootball = "american football";
        /// <summary>
        /// Holds a value for "other" sports, kept as its own name.
        /// </summary>
        public const string AppleHealthOther = "apple health other";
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
        public const string RunningFast = "running fast";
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
