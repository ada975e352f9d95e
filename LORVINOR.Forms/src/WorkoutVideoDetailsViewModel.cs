/*
 * View model for a workout video's detail page, built from a list item's
 * WorkoutVideoItemViewModel. The constructor copies the plain text fields and tips, then derives
 * the difficulty, the body-part text and the equipment from the item's tags by category. Every
 * setter returns early when the value is unchanged and otherwise raises PropertyChanged. The
 * Difficulty and Equipment setters also raise it for their computed text and icon properties, so
 * bindings re-read them.
 */
using System.Collections.Generic;
using System.Linq;
using LORVINOR.Models;
using LORVINOR.DTO;
using Xamarin.Forms;
using static LORVINOR.Models.ExerciseVideoAttribute;
using static LORVINOR.Models.MemberProfile;
using static LORVINOR.Core.Extensions.EnumHelperExtensions;
using static LORVINOR.Core.Extensions.GenericExtensions;
using static LORVINOR.Models.ActivityModelExtension;

namespace LORVINOR.Forms
{
    public class WorkoutVideoDetailsViewModel : ViewModelBase
    {
        string videoURL;
        public string VideoURL
        {
            get { return videoURL; }
            set
            {
                if (Equals(videoURL, value))
                    return;

                videoURL = value;
                OnPropertyChanged(nameof(VideoURL));
            }
        }


        string description;
        public string Description
        {
            get { return description; }
            set
            {
                if (Equals(description, value))
                    return;

                description = value;
                OnPropertyChanged(nameof(Description));
            }
        }


        string trackingId;
        public string TrackingId
        {
            get { return trackingId; }
            set
            {
                if (Equals(trackingId, value))
                    return;

                trackingId = value;
                OnPropertyChanged(nameof(TrackingId));
            }
        }


        List<string> tipsList;
        public List<string> TipsList
        {
            get { return tipsList; }
            set
            {
                // Equals on a List compares references, so changing the same list in place and
                // assigning it again raises no notification.
                if (Equals(tipsList, value))
                    return;

                tipsList = value;
                OnPropertyChanged(nameof(TipsList));
            }
        }


        string bodyPartText;
        public string BodyPartText
        {
            get { return bodyPartText; }
            set
            {
                if (Equals(bodyPartText, value))
                    return;

                bodyPartText = value;
                OnPropertyChanged(nameof(BodyPartText));
            }
        }


        FitnessExperiences difficulty;
        public FitnessExperiences Difficulty
        {
            get { return difficulty; }
            set
            {
                if (Equals(difficulty, value))
                    return;

                difficulty = value;
                // DifficultyText and DifficultyIcon are computed on every read and have no
                // setters, so their change must be raised here or the bound views keep showing the
                // old values.
                OnPropertyChanged(nameof(DifficultyText));
                OnPropertyChanged(nameof(DifficultyIcon));
                OnPropertyChanged(nameof(Difficulty));
            }
        }

        public string DifficultyText => Difficulty.DisplayName();
        /// <summary>
        /// When ImageName yields null, "Advanced.png" is used as the fallback icon name.
        /// </summary>
        public ImageSource DifficultyIcon => (Difficulty.ImageName() ?? "Advanced.png").GetImageNamed();


        /// <summary>
        /// Stays null when the video has no equipment-type tag, or when that tag's Attribute or its
        /// Equipment is null.
        /// </summary>
        Equipment? equipment;
        public Equipment? Equipment
        {
            get { return equipment; }
            set
            {
                if (Equals(equipment, value))
                    return;

                equipment = value;
                OnPropertyChanged(nameof(EquipmentText));
                OnPropertyChanged(nameof(ExerciseTypeIcon));
                OnPropertyChanged(nameof(Equipment));
            }
        }

        /// <summary>
        /// Null whenever Equipment is null, because of the null-conditional call.
        /// </summary>
        public string EquipmentText => Equipment?.DisplayName();
        /// <summary>
        /// Without equipment, the icon falls back to "Equipment.png".
        /// </summary>
        public ImageSource ExerciseTypeIcon => (Equipment?.ImageName() ?? "Equipment.png").GetImageNamed();


        public WorkoutVideoDetailsViewModel(ContentPageBase page, WorkoutVideoItemViewModel video) : base(page)
        {
            Description = video.Description;
            TrackingId = video.TrackingId;
            Title = video.Title;
            VideoURL = video.VideoURL;

            // Only the first Fitness tag counts. If there is none, or its Attribute or Experience
            // is null, the difficulty defaults to Intermediate.
            var fitnessTag = video.Tags.FirstOrDefault(p => p.CategoryType == CategoryTypes.Fitness);
            Difficulty = fitnessTag?.Attribute?.Experience ?? FitnessExperiences.Intermediate;

            var bodyPartTags = video.Tags.Where(p => p.CategoryType == CategoryTypes.BodyParts);
            // Passes every body-part tag to ToListString, with ", " as the separator and each
            // tag's Title as its text.
            BodyPartText = bodyPartTags.ToListString(", ", tag => tag.Title);

            var equipmentTypeTag = video.Tags.FirstOrDefault(p => p.CategoryType == CategoryTypes.EquipmentTypes);
            // Only the first equipment-type tag is read. Other equipment tags are ignored.
            Equipment = equipmentTypeTag?.Attribute?.Equipment;

            // Assigns the item's Tips list itself, so this view model and the item share one list.
            TipsList = video.Tips;
        }
    }
}
