/*
 * Maps an activity's sport name to the image used as its icon. The name is lowercased and matched
 * exactly against a fixed set of lowercase keys, and each key is resolved to an image file name
 * through ImageResourceExtension.GetImageNamed. Names outside the set, including null, fall back
 * to a generic workout-summary image. No state is kept between calls, so lookups can happen in any
 * order and any number of times.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    /// <summary>
    /// Holds no fields, so a single instance can serve every lookup for callers that depend on
    /// IActivityResourceService.
    /// </summary>
    public class ActivityResourceService:IActivityResourceService
    {
        /// <summary>
        /// Every path, including unknown and null names, assigns icon once and reaches the single
        /// return, so the result always comes from exactly one GetImageNamed call. For example,
        /// "Road Cycling" lowercases to "road cycling" and yields RoadCycling.png.
        /// </summary>
        public ImageSource GetActivityIcon(string sportName)
        {
            ImageSource icon;
            // The ?. turns a null sportName into a null switch value, which no case label matches,
            // so null lands in default instead of throwing. ToLower uses the current culture, and
            // nothing trims the name, so "yoga " with a trailing space misses the yoga case and
            // gets the default icon.
            switch (sportName?.ToLower())
            {
                // Keys must be written entirely in lowercase, because the switch value has already
                // been lowercased; a key containing any capital letter could never match.
                case "american football":
                    icon = ImageResourceExtension.GetImageNamed("AmericanFootball.png");
                    break;
                case "apple health other":
                    icon = ImageResourceExtension.GetImageNamed("AppleHealthOther.png");
                    break;
                case "fitbit other":
                    icon = ImageResourceExtension.GetImageNamed("FitbitOther.png");
                    break;
                case "arm ergometer":
                    icon = ImageResourceExtension.GetImageNamed("ArmErgometer.png");
                    break;
                case "baseball":
                    icon = ImageResourceExtension.GetImageNamed("Baseball.png");
                    break;
                case "basketball":
                    icon = ImageResourceExtension.GetImageNamed("Basketball.png");
                    break;
                case "boxing":
                    icon = ImageResourceExtension.GetImageNamed("Boxing.png");
                    break;
                case "dancing":
                    icon = ImageResourceExtension.GetImageNamed("Dancing.png");
                    break;
                case "elliptical trainer":
                    icon = ImageResourceExtension.GetImageNamed("EllipticalTrainer.png");
                    break;
                case "golf":
                    icon = ImageResourceExtension.GetImageNamed("Golf.png");
                    break;
                case "hiking":
                    icon = ImageResourceExtension.GetImageNamed("Hiking.png");
                    break;
                case "ice hockey":
                    icon = ImageResourceExtension.GetImageNamed("IceHockey.png");
                    break;
                case "ice skating":
                    icon = ImageResourceExtension.GetImageNamed("IceSkating.png");
                    break;
                case "indoor cycling":
                    icon = ImageResourceExtension.GetImageNamed("IndoorCycling.png");
                    break;
                case "jumping rope":
                    icon = ImageResourceExtension.GetImageNamed("JumpingRope.png");
                    break;
                case "kayaking":
                    icon = ImageResourceExtension.GetImageNamed("Kayaking.png");
                    break;
                case "lacrosse":
                    icon = ImageResourceExtension.GetImageNamed("Lacrosse.png");
                    break;
                case "martial arts":
                    icon = ImageResourceExtension.GetImageNamed("MartialArts.png");
                    break;
                case "mountain biking":
                    icon = ImageResourceExtension.GetImageNamed("MountainBiking.png");
                    break;
                case "pilates":
                    icon = ImageResourceExtension.GetImageNamed("Pilates.png");
                    break;
                case "racquetball":
                    icon = ImageResourceExtension.GetImageNamed("Racquetball.png");
                    break;
                case "road cycling":
                    icon = ImageResourceExtension.GetImageNamed("RoadCycling.png");
                    break;
                case "rock climbing":
                    icon = ImageResourceExtension.GetImageNamed("RockClimbing.png");
                    break;
                case "rollerblading":
                    icon = ImageResourceExtension.GetImageNamed("Rollerblading.png");
                    break;
                case "rowing":
                    icon = ImageResourceExtension.GetImageNamed("Rowing.png");
                    break;
                case "running":
                    icon = ImageResourceExtension.GetImageNamed("Running.png");
                    break;
                // Two keys map to the same file: "running" and "running fast" both give
                // Running.png, so the icon alone does not tell these activities apart.
                case "running fast":
                    icon = ImageResourceExtension.GetImageNamed("Running.png");
                    break;
                // Both skiing keys include a hyphen with a space on each side, so "skiing cross
                // country" or "skiing-cross country" does not match and falls through to the
                // default image.
                case "skiing - cross country":
                    icon = ImageResourceExtension.GetImageNamed("SkiingCrossCountry.png");
                    break;
                case "skiing - downhill":
                    icon = ImageResourceExtension.GetImageNamed("SkiingDownhill.png");
                    break;
                case "soccer":
                    icon = ImageResourceExtension.GetImageNamed("Soccer.png");
                    break;
                case "softball":
                    icon = ImageResourceExtension.GetImageNamed("Softball.png");
                    break;
                case "stairstepper":
                    icon = ImageResourceExtension.GetImageNamed("Stairstepper.png");
                    break;
                case "stretching":
                    icon = ImageResourceExtension.GetImageNamed("Stretching.png");
                    break;
                case "surfing":
                    icon = ImageResourceExtension.GetImageNamed("Surfing.png");
                    break;
                case "swimming":
                    icon = ImageResourceExtension.GetImageNamed("Swimming.png");
                    break;
                case "tai chi":
                    icon = ImageResourceExtension.GetImageNamed("TaiChi.png");
                    break;
                case "tennis":
                    icon = ImageResourceExtension.GetImageNamed("Tennis.png");
                    break;
                case "treadmill":
                    icon = ImageResourceExtension.GetImageNamed("Treadmill.png");
                    break;
                case "volleyball":
                    icon = ImageResourceExtension.GetImageNamed("Volleyball.png");
                    break;
                case "walking":
                    icon = ImageResourceExtension.GetImageNamed("Walking.png");
                    break;
                case "water aerobics":
                    icon = ImageResourceExtension.GetImageNamed("WaterAerobics.png");
                    break;
                case "water skiing":
                    icon = ImageResourceExtension.GetImageNamed("WaterSkiing.png");
                    break;
                case "weightlifting":
                    icon = ImageResourceExtension.GetImageNamed("Weightlifting.png");
                    break;
                case "yoga":
                    icon = ImageResourceExtension.GetImageNamed("Yoga.png");
                    break;
                // Any name outside the listed keys, such as "cricket", null or an empty string,
                // gets the generic workout-summary image rather than an error.
                default:
                    icon = ImageResourceExtension.GetImageNamed("calories-workout-summary.png");
                    break;
            }

            // icon is definitely assigned here because every case and the default set it before
            // break.
            return icon;
        }
    }
}
