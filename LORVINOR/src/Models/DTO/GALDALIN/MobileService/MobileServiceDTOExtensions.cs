/*
 * Converts service and member DTOs into the app's models, and converts a few models back, through
 * static extension methods that are mostly named ConvertFrom and chosen by overload on the source
 * type. Private lookup dictionaries turn service enums into model enums. A value missing from a
 * table becomes NONE in the activity conversion and null in the exercise video conversions, while
 * the two ToStringForUi switches give "Other" or "Unknown". List overloads hand each item to the
 * single-item overload, keeping order and count, and the training and tutorial conversions reuse
 * the equipment and body part overloads. The tables are static readonly and are only read here, so
 * calls share no changing state. Null handling differs by method: some guard nested parts, while
 * others dereference the source or its lists directly and throw on null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORVINOR.Models.DTO.GALDALIN.MobileService;
using Activity = LORVINOR.Models.DTO.Member.Activity;
using AnnouncementMessage = LORVINOR.Models.AnnouncementMessage;
using AchievementCategory = LORVINOR.Models.AchievementCategory;
using Equipment = LORVINOR.Models.DTO.Member.Equipment;
using ExperienceLevel = LORVINOR.Models.DTO.Member.ExperienceLevel;
using Favorites = LORVINOR.Models.Promotion.Favorites;
using FitnessGoal = LORVINOR.Models.DTO.Member.FitnessGoal;
using Flexpass = LORVINOR.Models.DTO.Member.Flexpass;
using BodyPart = LORVINOR.Models.DTO.Member.BodyPart;
using Localization = LORVINOR.Models.DTO.Promotion.Localization;
using MemberLifecycle = LORVINOR.Models.Promotion.MemberLifecycle;
using Schedule = LORVINOR.Models.DTO.GALDALIN.Schedule;
using WorkoutExperience = LORVINOR.Models.DTO.Member.WorkoutExperience;


namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    /// <summary>
    /// Every member is a static method or a static readonly field, so the class keeps no per-call
    /// state and its methods can be called in any order.
    /// </summary>
    public static class MobileServiceDTOExtensions
    {
        /// <summary>
        /// Used two ways: the media ad conversion drops any path that contains this text, while the
        /// training conversion treats a preview path as broken only when it equals this text
        /// exactly or is empty.
        /// </summary>
        private const string EmptyFileString = "file://";
        static readonly List<Type> _trainingTypesToExclude = new List<Type> { typeof(Schedule.RecordedClass), typeof(Schedule.LiveClass) };

        #region Lookup tables
        /// <summary>
        /// Maps service equipment to the model enum. CABLE_MACHINE maps to CABLE_WEIGHT. Values
        /// missing here fall back to NONE in the activity conversion and to null in the exercise
        /// video conversion.
        /// </summary>
        static readonly Dictionary<Equipment, ActivityModelExtension.Equipment> _equipmentMap = new Dictionary<Equipment, ActivityModelExtension.Equipment>
        {
            { Equipment.NONE, ActivityModelExtension.Equipment.NONE },
            { Equipment.DUMBBELL, ActivityModelExtension.Equipment.DUMBBELL },
            { Equipment.BARBELL, ActivityModelExtension.Equipment.BARBELL },
            { Equipment.HEAVY_BAG, ActivityModelExtension.Equipment.HEAVY_BAG },
            { Equipment.FREE_WEIGHT, ActivityModelExtension.Equipment.FREE_WEIGHT },
            { Equipment.MACHINE, ActivityModelExtension.Equipment.MACHINE },
            { Equipment.BALLS, ActivityModelExtension.Equipment.BALLS },
            { Equipment.MEDICINE_BALL, ActivityModelExtension.Equipment.MEDICINE_BALL },
            { Equipment.RESISTANCE_BANDS, ActivityModelExtension.Equipment.RESISTANCE_BANDS },
            { Equipment.TREADMILL, ActivityModelExtension.Equipment.TREADMILL },
            { Equipment.JUMP_ROPE, ActivityModelExtension.Equipment.JUMP_ROPE },
            { Equipment.PULL_UP_BAR, ActivityModelExtension.Equipment.PULL_UP_BAR },
            { Equipment.YOGA_MAT, ActivityModelExtension.Equipment.YOGA_MAT },
            { Equipment.CABLE_MACHINE, ActivityModelExtension.Equipment.CABLE_WEIGHT },
            { Equipment.KETTLEBELL, ActivityModelExtension.Equipment.KETTLEBELL },
            { Equipment.STABILITY_BALL, ActivityModelExtension.Equipment.STABILITY_BALL },
            { Equipment.FOAM_ROLLER, ActivityModelExtension.Equipment.FOAM_ROLLER }
        };

        /// <summary>
        /// Maps each of the ten service fitness goals to the profile goal of the same name; a goal
        /// without an entry has no profile value here.
        /// </summary>
        static readonly Dictionary<FitnessGoal, MemberProfile.FitnessGoals> _fitnessGoalMap = new Dictionary<FitnessGoal, MemberProfile.FitnessGoals>
        {
            { FitnessGoal.GETTING_FIT, MemberProfile.FitnessGoals.GETTING_FIT },
            { FitnessGoal.WEIGHT_LOSS, MemberProfile.FitnessGoals.WEIGHT_LOSS },
            { FitnessGoal.GAIN_ENDURANCE, MemberProfile.FitnessGoals.GAIN_ENDURANCE },
            { FitnessGoal.HEALTHY_EATING, MemberProfile.FitnessGoals.HEALTHY_EATING },
            { FitnessGoal.FLEXIBILITY, MemberProfile.FitnessGoals.FLEXIBILITY },
            { FitnessGoal.INCREASED_ENERGY, MemberProfile.FitnessGoals.INCREASED_ENERGY },
            { FitnessGoal.SELF_DEFENSE, MemberProfile.FitnessGoals.SELF_DEFENSE },
            { FitnessGoal.GAIN_STRENGTH, MemberProfile.FitnessGoals.GAIN_STRENGTH },
            { FitnessGoal.TONE_UP, MemberProfile.FitnessGoals.TONE_UP },
            { FitnessGoal.GROW_MUSCLE, MemberProfile.FitnessGoals.GROW_MUSCLE }
        };

        /// <summary>
        /// Every value maps to itself. Only these three are accepted, so adding a value means
        /// adding an entry.
        /// </summary>
        static readonly Dictionary<WorkoutExperience, LORVINOR.Models.DTO.Member.WorkoutExperience> _workoutExperienceMap = new Dictionary<WorkoutExperience, LORVINOR.Models.DTO.Member.WorkoutExperience>
        {
            { WorkoutExperience.AUDIO_ONLY, WorkoutExperience.AUDIO_ONLY },
            { WorkoutExperience.VIDEO_ONLY, WorkoutExperience.VIDEO_ONLY },
            { WorkoutExperience.AUDIO_AND_VIDEO, WorkoutExperience.AUDIO_AND_VIDEO }
        };

        /// <summary>
        /// Maps the three service experience levels one to one onto the profile's fitness
        /// experiences.
        /// </summary>
        static readonly Dictionary<ExperienceLevel, MemberProfile.FitnessExperiences> _fitnessExperiencesMap = new Dictionary<ExperienceLevel, MemberProfile.FitnessExperiences>
        {
            { ExperienceLevel.NOVICE, MemberProfile.FitnessExperiences.NOVICE },
            { ExperienceLevel.INTERMEDIATE, MemberProfile.FitnessExperiences.INTERMEDIATE },
            { ExperienceLevel.ADVANCED, MemberProfile.FitnessExperiences.ADVANCED }
        };

        /// <summary>
        /// Only the areas listed here can become exercise video attributes. CARDIO, CHEST_AND_ABS,
        /// FULL_BODY and RECOVERY have no entry, so their conversion returns null.
        /// </summary>
        static readonly Dictionary<BodyArea, LORVINOR.Models.BodyArea> _bodyAreaMap = new Dictionary<BodyArea, LORVINOR.Models.BodyArea>
        {
            { BodyArea.MISC, LORVINOR.Models.BodyArea.MISC },
            { BodyArea.CHEST, LORVINOR.Models.BodyArea.CHEST },
            { BodyArea.BACK, LORVINOR.Models.BodyArea.BACK },
            { BodyArea.SHOULDERS, LORVINOR.Models.BodyArea.SHOULDERS },
            { BodyArea.BICEPS, LORVINOR.Models.BodyArea.BICEPS },
            { BodyArea.TRICEPS, LORVINOR.Models.BodyArea.TRICEPS },
            { BodyArea.ABS, LORVINOR.Models.BodyArea.ABS },
            { BodyArea.ARMS, LORVINOR.Models.BodyArea.ARMS },
            { BodyArea.LEGS, LORVINOR.Models.BodyArea.LEGS },
            { BodyArea.BUTT, LORVINOR.Models.BodyArea.BUTT },
            { BodyArea.WARM_UP, LORVINOR.Models.BodyArea.WARM_UP },
            { BodyArea.COOL_DOWN, LORVINOR.Models.BodyArea.COOL_DOWN },
            { BodyArea.UPPER_BODY, LORVINOR.Models.BodyArea.UPPER_BODY },
            { BodyArea.LOWER_BODY, LORVINOR.Models.BodyArea.LOWER_BODY },
            { BodyArea.BALANCE, LORVINOR.Models.BodyArea.BALANCE }
        };

        #endregion

        /// <summary>
        /// Content goes through ContentWithFinePrintMappings; the other fields are copied as they
        /// are.
        /// </summary>
        public static Metadata ConvertFrom(this LORVINOR.Core.Services.NetworkInternal.Metadata mobileMetadata)
        {
            // A null source throws NullReferenceException on the first property read, since
            // nothing here checks it.
            return new Metadata
            {
                DetailsType = mobileMetadata.DetailsType,
                Content = ContentWithFinePrintMappings.ConvertFrom(mobileMetadata.Content),
                Section = mobileMetadata.Section
            };
        }

        public static MediaAssetAd ConvertFrom(this LORVINOR.Core.Services.NetworkInternal.MediaAssetAd mobileMediaAssetAd)
        {
            var media = mobileMediaAssetAd.Media;
            var url = string.IsNullOrEmpty(media) || media.Contains(EmptyFileString) ? null : media;
            return new MediaAssetAd
            {
                Media = url,
                Result = mobileMediaAssetAd.Result
            };
        }

        public static ActivityModel ConvertFrom(this Activity activity)
        {
            // Equipments is never null in the result: a null source list gives an empty list.
            // Example: [DUMBBELL, CABLE_MACHINE] becomes [DUMBBELL, CABLE_WEIGHT] through
            // _equipmentMap.
            return new ActivityModel
            {
                ActivityId = activity.ActivityId,
                Calories = activity.Calories,
                CheckInId = activity.CheckInId,
                ClubName = activity.ClubName,
                Duration = activity.Duration,
                EndTime = activity.EndTime,
                Shared = activity.Shared,
                StartTime = activity.StartTime,
                SweatPoints = activity.SweatPoints,
                Equipments = activity.Equipment?.Select(e =>
                {
                    // Equipment without an entry in _equipmentMap, for example BODYWEIGHT, becomes
                    // NONE. The list keeps one entry per source item.
                    if (_equipmentMap.TryGetValue(e, out ActivityModelExtension.Equipment equipment))
                        return equipment;
                    // Unmapped equipment still adds an entry here, so an activity whose equipment
                    // is all unmapped gives a list of NONE values rather than an empty list.
                    return ActivityModelExtension.Equipment.NONE;
                }).ToList() ?? new List<ActivityModelExtension.Equipment>()
            };
        }

        /// <summary>
        /// Converts each check-in in order; the input list must not be null.
        /// </summary>
        public static List<CheckInModel> ConvertFrom(this List<Checkin> checkIns) => 
            checkIns.Select(c => c.ConvertFrom()).ToList();

        /// <summary>
        /// Copies the five check-in fields one to one; SweatPoints and ExerciseMinutes are taken as
        /// given, with no range checks.
        /// </summary>
        public static CheckInModel ConvertFrom(this Checkin checkIn)
        {
            return new CheckInModel
            {
                CheckInId = checkIn.CheckInId,
                ClubName = checkIn.ClubName,
                SweatPoints = checkIn.SweatPoints,
                ExerciseMinutes = checkIn.ExerciseMinutes,
                Time = checkIn.Time,
            };
        }

        public static AnnouncementMessage ConvertFrom(this Announcement.Message message)
        {
            // Every field is copied as is, so EffectiveDate and ExpirationDate keep the server's
            // values and no filtering by date or locale happens here.
            return new AnnouncementMessage
            {
                Id = message.Id,
                ClubId = message.ClubId,
                EffectiveDate = message.EffectiveDate,
                ExpirationDate = message.ExpirationDate,
                Locale = message.Locale,
                Message = message.Message,
                Title = message.Title
            };
        }

        public static AchievementCategory ConvertFrom(this Achievements.AchievementCategory achievementCategory)
        {
            // Order and Total are copied unchanged; this method does no sorting by Order.
            return new AchievementCategory
            {
                Id = achievementCategory.Id,
                Name = achievementCategory.Name,
                Order = achievementCategory.Order,
                Total = achievementCategory.Total
            };
        }

        public static BillingHistoryModel ConvertFrom(this PaymentHistoryItem paymentHistoryItem)
        {
            // Only ClubId and Status are carried over; every other field of the billing model
            // keeps its default.
            return new BillingHistoryModel
            {
                ClubId = paymentHistoryItem.ClubId,
                Status = paymentHistoryItem.Status,
            };
        }

        /// <summary>
        /// FavoritePromotions is converted with no null check.
        /// </summary>
        public static Favorites ConvertFrom(this LORVINOR.Core.Services.NetworkInternal.Favorites favorites)
        {
            return new Favorites
            {
                TotalFavoritesAvailable = favorites.TotalFavoritesAvailable,
                FavoritePromotions = favorites.FavoritePromotions.ConvertFrom()
            };
        }

        public static FlexPassModel ConvertFrom(this Flexpass flexpass)
        {
            // Copies the three flex pass counters unchanged; PunchesRemaining is not recomputed
            // from PunchesUsed.
            return new FlexPassModel
            {
                FlexPassUsed = flexpass.FlexPassUsed,
                PunchesUsed = flexpass.PunchesUsed,
                PunchesRemaining = flexpass.PunchesRemaining
            };
        }

        public static Localization ConvertFrom(this LORVINOR.Core.Services.NetworkInternal.Localization localization)
        {
            // A field-by-field copy of one localization; Thumbnail is kept as it came, without the
            // file path checks used for training images.
            return new Localization
            {
                Id = localization.Id,
                Locale = localization.Locale,
                Title = localization.Title,
                Thumbnail = localization.Thumbnail,
                ShortDescription = localization.ShortDescription,
                LongDescription = localization.LongDescription
            };
        }

        public static MemberLifecycle ConvertFrom(this LORVINOR.Core.Services.NetworkInternal.MemberLifecycle memberLifecycle)
        {
            // Only Href is carried into the promotion model.
            return new MemberLifecycle
            {
                Href = memberLifecycle.Href
            };
        }

        /// <summary>
        /// Id becomes TrainerId and PhotoPath becomes Image; the trainer itself must not be null,
        /// since only User is null-checked.
        /// </summary>
        public static TrainerModel ConvertFrom(this GaldalinTrainerLinkDto trainer)
        {
            // A missing User leaves Name null. LinkType is used as the title.
            return new TrainerModel
            {
                TrainerId = trainer.Id,
                Image = trainer.PhotoPath,
                Name = trainer.User?.DisplayName,
                Title = trainer.LinkType
            };
        }

        public static RewardsModel ConvertFrom(this Models.APIMA.Rewards source)
        {
            // Only TotalAvailablePoints is carried over from the rewards source.
            return new RewardsModel
            {
                TotalAvailablePoints = source.TotalAvailablePoints
            };
        }

        /// <summary>
        /// BodyAreas is converted through ?., so a null BodyAreas gives null BodyParts and not an
        /// empty list.
        /// </summary>
        public static TrainingModel ConvertFrom(this TrainingHistory trainingHistory)
        {
            // Start and end times keep only their DateTime part, so the offset is dropped. A
            // missing time stays null.
            TrainingModel trainingModel = new TrainingModel
            {
                Id = trainingHistory.HistoryId,
                StartTime = trainingHistory.StartTime?.DateTime,
                EndTime = trainingHistory.EndTime?.DateTime,
                Type = trainingHistory.Type,
                BodyParts = trainingHistory.BodyAreas?.ConvertFrom()
            };

            return trainingModel;
        }

        /// <summary>
        /// This is the reverse of the TrainingHistory conversion above. Duration is taken from
        /// TrainingDuration.
        /// </summary>
        public static TrainingHistory ConvertFrom(this TrainingModel trainingModel)
        {
            // A null BodyParts gives null BodyAreas. The times go back as they are, so an offset
            // dropped by the forward conversion is not restored.
            return new TrainingHistory
            {
                BodyAreas = trainingModel.BodyParts?.ConvertFrom(),
                Duration = trainingModel.TrainingDuration,
                EndTime = trainingModel.EndTime,
                StartTime = trainingModel.StartTime,
                HistoryId = trainingModel.Id,
                Type = trainingModel.Type
            };
        }

        public static CrowdHistoryItemModel ConvertFrom(this CrowdHistoryItem crowdHistoryItem)
        {
            // Example: Count 30 and Capacity 120 give 30 * 100.0 / 120 = 25.0. With Capacity 0 or
            // below the divisor becomes 1, so Count 5 gives 500.0, and nothing caps the result at
            // 100.
            return new CrowdHistoryItemModel
            {
                Date = crowdHistoryItem.TimeStamp,
                Percentage = crowdHistoryItem.Count * 100.0 / (crowdHistoryItem.Capacity > 0 ? crowdHistoryItem.Capacity : 1) //avoid division by 0
            };
        }

        /// <summary>
        /// Blank-Id trainings become null entries, so the result has the same count as the input.
        /// </summary>
        public static List<PredefinedRoutine> ConvertFrom(this List<TrainingShort> trainings) => 
            trainings.Select(x => x.ConvertFrom()).ToList();

        public static PredefinedRoutine ConvertFrom(this TrainingShort training)
        {
            // A training with a blank or whitespace Id yields null, so lists built from these
            // conversions can hold null entries.
            if (string.IsNullOrWhiteSpace(training.Id))
                return null;

            // Each image slot has its own fallback order. The preview prefers PreviewLg, the photo
            // prefers PhotoPathLg, and the hero tries HeroPreviewLg, then PreviewLg, then
            // PhotoPath.
            var previewPhotoPath = training.PreviewLg ?? training.PhotoPath;
            var photoPath = training.PhotoPathLg ?? training.PreviewLg;
            var heroImagePathOrHeroPreviewPath = training.HeroPreviewLg ?? training.PreviewLg ?? training.PhotoPath;
            var hasBrokenImages = previewPhotoPath is EmptyFileString or "";

            // A missing Equipment becomes the enum's zero value through GetValueOrDefault before
            // ToStringForUi turns it into a label. BodyParts is converted with no null check, so a
            // null list throws.
            return new PredefinedRoutine
            {
                Equipment = training.Equipment.GetValueOrDefault().ToStringForUi(),
                Name = training.Title,
                TargetedBodyParts = training.BodyParts.ConvertFrom(),
                TotalDurationMinutes = Convert.ToInt32(training.TotalDurationMinutes),
                TrainerName = training.Trainer?.DisplayName,
                RoutineId = training.Id,
                PhotoPath = hasBrokenImages ?  null : photoPath,
                PreviewPhotoPath = hasBrokenImages ?  null : previewPhotoPath,
                HeroPhotoPath = hasBrokenImages ?  null : heroImagePathOrHeroPreviewPath
            };
        }

        /// <summary>
        /// Keeps the input's order and count; a null list throws, since Select is called on it
        /// directly.
        /// </summary>
        private static List<TrainerModel> ConvertFrom(this List<GaldalinTrainerLinkDto> list)
        {
            return list.Select(i => i.ConvertFrom()).ToList();
        }

        private static TrainingTypeModel ConvertFrom(this TrainingType trainingType)
        {
            // A plain copy, apart from URL being renamed to Url.
            return new TrainingTypeModel
            {
                External = trainingType.External,
                External2 = trainingType.External2,
                Flags = trainingType.Flags,
                ListType = trainingType.ListType,
                Title = trainingType.Title,
                Url = trainingType.URL
            };
        }

        /// <summary>
        /// Keeps the order and count of the input list.
        /// </summary>
        public static List<BillingHistoryModel> ConvertFrom(this List<PaymentHistoryItem> list)
        {
            return list.Select(i => i.ConvertFrom()).ToList();

        }

        public static CrowdHistoryModel ConvertFrom(this List<CrowdHistoryItem> crowdHistoryItems)
        {
            // Returns null when the list is null, empty, or no item gives a percentage through
            // CalcOccupancyPercentage. Only then does it go on to build the average.
            var historicalDataPoint = crowdHistoryItems?.Select(ClubLocatorViewModel.CalcOccupancyPercentage).NotNull().ToList();
            if (historicalDataPoint == null || historicalDataPoint.Count == 0)
                return null;

            // The average is taken only over the items that gave an occupancy percentage
            // above. Example: items at 40% and 60% average to 50.
            var items = crowdHistoryItems.Where(crowdHistoryItem => ClubLocatorViewModel.CalcOccupancyPercentage(crowdHistoryItem) != null).Select(crowdHistoryItem => crowdHistoryItem.ConvertFrom()).ToList();

            // The check above uses CalcOccupancyPercentage only to decide which items count, while
            // this average uses each kept item's own Count * 100.0 / Capacity from the single-item
            // conversion. Example: counts 20 and 30 with capacity 50 each average to (40 + 60) / 2
            // = 50.
            CrowdHistoryModel crowdHistoryModel = new CrowdHistoryModel
            {
                AveragePercentage = items.Sum(i => i.Percentage) / items.Count
            };

            return crowdHistoryModel;
        }

        public static WeeklyProgress ConvertFrom(this WeekProgress weekProgress)
        {
            // Copies the goal and the tally; no progress ratio is worked out here.
            return new WeeklyProgress
            {
                WeeklyGoal = weekProgress.WeeklyGoal,
                WeeklyTally = weekProgress.WeeklyTally
            };
        }

        #region V2 extensions
        public static LoginProviders ConvertFrom(this UserLoginProviders loginProviders)
        {
            // Only two providers are carried over, and the service's Apple value becomes AppleId.
            return new LoginProviders
            {
                AccessCode = loginProviders.AccessCode,
                AppleId = loginProviders.Apple
            };
        }

        public static Identity IdentityFrom(this IdentityV2 identity)
        {
            // Named IdentityFrom rather than ConvertFrom, so it is called by that name. It copies
            // seven fields, including RecentlyLinkedUserIds, straight from the V2 identity.
            return new Identity
            {
                AccessCode = identity.AccessCode,
                FirstName = identity.FirstName,
                LastName = identity.LastName,
                Status = identity.Status,
                PrintReceipt = identity.PrintReceipt,
                PrefersPointOfSale = identity.PrefersPointOfSale,
                RecentlyLinkedUserIds = identity.RecentlyLinkedUserIds
            };
        }
        #endregion

        public static TrainingModel ConvertFrom(this GxTrainingHistoryDto oldGxTrainingHistoryDto)
        {
            // The model starts empty and is filled field by field, so a part that is skipped below
            // keeps the model's default.
            var trainingModel = new TrainingModel();

            if (oldGxTrainingHistoryDto.Availability != null)
            {
                // Availability and RequestReason are set together, and only when the source has
                // Availability; otherwise both stay at the model's defaults.
                trainingModel.Availability = oldGxTrainingHistoryDto.Availability.Available;
                // The reason is matched to RequestReason by its name. Enum.Parse throws if the
                // name is not a RequestReason member.
                trainingModel.RequestReason = (RequestReason)Enum.Parse(typeof(RequestReason),oldGxTrainingHistoryDto.Availability.Reason.ToString());
            }

            // CanDelete is built only when the source has one; otherwise the model keeps its
            // default.
            if (oldGxTrainingHistoryDto.CanDelete != null)
                trainingModel.CanDelete = new CanDelete(oldGxTrainingHistoryDto.CanDelete);

            trainingModel.ClassHistoryType = oldGxTrainingHistoryDto.ClassHistoryType;
            // Each nested part is converted only when present, so a missing part stays null
            // instead of throwing.
            trainingModel.ClassType = oldGxTrainingHistoryDto.ClassType == null ? null : oldGxTrainingHistoryDto.ClassType.ConvertFrom();
            trainingModel.CoreBarcode = oldGxTrainingHistoryDto.CoreBarcode;
            trainingModel.CoreId = oldGxTrainingHistoryDto.CoreId;
            trainingModel.Coworkout = oldGxTrainingHistoryDto.Coworkout;
            trainingModel.HstId = oldGxTrainingHistoryDto.HstId;
            // Instructor goes through ToCore rather than a ConvertFrom overload, and a missing
            // instructor gives null.
            trainingModel.Instructor = oldGxTrainingHistoryDto.Instructor == null ? null : oldGxTrainingHistoryDto.Instructor.ToCore();
            trainingModel.ProgressId = oldGxTrainingHistoryDto.ProgressId;
            trainingModel.Self = oldGxTrainingHistoryDto.Self;
            trainingModel.StartTime = oldGxTrainingHistoryDto.StartTime;
            trainingModel.SweatPoints = oldGxTrainingHistoryDto.SweatPoints;
            trainingModel.SweatPointsDate = oldGxTrainingHistoryDto.SweatPointsDate;
            // Like ClassType and Instructor, SweatPointsDetails is converted only when present,
            // while SweatPoints and SweatPointsDate are copied directly.
            trainingModel.SweatPointsDetails = oldGxTrainingHistoryDto.SweatPointsDetails == null ? null : oldGxTrainingHistoryDto.SweatPointsDetails.ConvertFrom();
            // Entries converted here are always typed GROUPEX, whatever the source says.
            trainingModel.Type = GaldalinTrainingHistoryDto.TrainingType.GROUPEX;

            return trainingModel;
        }

        /// <summary>
        /// NONE and BODYWEIGHT both show as "Bodyweight". Any value not listed shows as "Other".
        /// </summary>
        public static string ToStringForUi(this Equipment equipment)
        {
            // Labels here use mixed capitalization, such as "Free weights" beside "Medicine Ball",
            // and each string is returned exactly as written.
            switch (equipment)
            {
                case Equipment.NONE:
                case Equipment.BODYWEIGHT:
                    return "Bodyweight";

                case Equipment.DUMBBELL:
                    return "Dumbbell";

                case Equipment.BARBELL:
                    return "Barbell";

                case Equipment.HEAVY_BAG:
                    return "Heavy bag";

                case Equipment.FREE_WEIGHT:
                    return "Free weights";

                case Equipment.MACHINE:
                    return "Machine";

                case Equipment.BALLS:
                    return "Balls";

                case Equipment.MEDICINE_BALL:
                    return "Medicine Ball";

                case Equipment.RESISTANCE_BANDS:
                    return "Resistance Band";

                case Equipment.TREADMILL:
                    return "Treadmill";

                case Equipment.JUMP_ROPE:
                    return "Jump Rope";

                case Equipment.PULL_UP_BAR:
                    return "Pull-up bar";

                case Equipment.YOGA_MAT:
                    return "Yoga Mat";

                // The label follows the CABLE_MACHINE to CABLE_WEIGHT mapping in _equipmentMap and
                // reads "Cable weight".
                case Equipment.CABLE_MACHINE:
                    return "Cable weight";

                case Equipment.KETTLEBELL:
                    return "Kettlebell";

                case Equipment.STABILITY_BALL:
                    return "Stability ball";

                case Equipment.FOAM_ROLLER:
                    return "Foam roller";
            }

            // Reached for any value without a case, including numbers cast to the enum that match
            // no named member.
            return "Other";
        }

        /// <summary>
        /// MISC shows as "Miscellaneous". Any value not listed shows as "Unknown".
        /// </summary>
        public static string ToStringForUi(this BodyArea bodyArea)
        {
            // This switch has labels for CARDIO, CHEST_AND_ABS, FULL_BODY and RECOVERY, although
            // _bodyAreaMap has no entry for them, so those areas can be shown as text but give no
            // exercise video attribute.
            switch (bodyArea)
            {
                case BodyArea.CHEST:
                    return "Chest";

                case BodyArea.BACK:
                    return "Back";

                case BodyArea.SHOULDERS:
                    return "Shoulders";

                case BodyArea.BICEPS:
                    return "Biceps";

                case BodyArea.TRICEPS:
                    return "Triceps";

                case BodyArea.ABS:
                    return "Abs";

                case BodyArea.ARMS:
                    return "Arms";

                case BodyArea.LEGS:
                    return "Legs";

                case BodyArea.BUTT:
                    return "Butt";

                case BodyArea.CARDIO:
                    return "Cardio";

                case BodyArea.CHEST_AND_ABS:
                    return "Chest & abs";

                case BodyArea.WARM_UP:
                    return "Warm up";

                case BodyArea.COOL_DOWN:
                    return "Cool down";

                case BodyArea.UPPER_BODY:
                    return "Upper body";

                case BodyArea.LOWER_BODY:
                    return "Lower body";

                case BodyArea.BALANCE:
                    return "Balance";

                case BodyArea.FULL_BODY:
                    return "Full body";

                case BodyArea.RECOVERY:
                    return "Recovery";

                // MISC is also what a body part with no Area turns into in the attribute
                // conversion below.
                case BodyArea.MISC:
                    return "Miscellaneous";

                default:
                    return "Unknown";
            }
        }

        public static ExerciseVideoAttribute ConvertFrom(this Equipment equipment)
        {
            // Returns null for equipment that has no entry in _equipmentMap.
            if (_equipmentMap.TryGetValue(equipment, out ActivityModelExtension.Equipment modelEquipment))
                return modelEquipment.ConvertFrom();
            // Example: FOAM_ROLLER maps and gives an attribute, while BODYWEIGHT has no map entry
            // and gives null.
            return null;
        }

        public static ExerciseVideoAttribute ConvertFrom(this ActivityModelExtension.Equipment equipment)
        {
            // For an enum backed by int, GetHashCode returns the member's numeric value, so Value
            // holds that number as text, in the same form the body part branch gets through its
            // explicit (int) cast.
            return new ExerciseVideoAttribute
            {
                Type = AttributeType.EQUIPMENT,
                Value = equipment.GetHashCode().ToString()
            };
        }

        public static ExerciseVideoAttribute? ConvertFrom(this BodyPart bodyPart)
        {
            // A body part with no Area is treated as MISC.
            if (_bodyAreaMap.TryGetValue(bodyPart.Area.GetValueOrDefault(BodyArea.MISC), out LORVINOR.Models.BodyArea coreValue))
            {
                // Value is the model BodyArea's integer as text. Example: a part whose Area is
                // CHEST gets the number of the model's CHEST member, while a part whose Area is
                // CARDIO has no map entry and returns null.
                return new ExerciseVideoAttribute
                {
                    Type = AttributeType.BODY_PART,
                    Value = ((int)coreValue).ToString()
                };
            }
            return null;
        }

        public static ExerciseVideo ConvertFrom(this GaldalinTutorialShort tutorial)
        {
            // A tutorial with a blank or whitespace Id yields null.
            if (string.IsNullOrWhiteSpace(tutorial.Id))
                return null;

            // Equipment attributes come first and body part attributes follow, in their source
            // order. Duration is DurationMinutes passed through Convert.ToInt32, and PhotoPath
            // takes PreviewLg with no fallback and no file path check.
            return new ExerciseVideo
            {
                Attributes = tutorial.Equipment.ConvertFrom().Concat(tutorial.BodyParts.ConvertFrom()).ToList(),
                TutorialId = tutorial.Id,
                Title = tutorial.Title,
                Duration = Convert.ToInt32(tutorial.DurationMinutes),
                PhotoPath = tutorial.PreviewLg,
            };
        }

        /// <summary>
        /// Fills an existing request in place instead of returning a new one. Both arguments are
        /// required, and it throws ArgumentNullException when either is null.
        /// </summary>
        public static void ConvertFrom(this SupportTicketRequest supportFormRequest, SupportRequest supportRequest)
        {
            if (supportFormRequest == null)
                throw new ArgumentNullException(nameof(supportFormRequest));

            if (supportRequest == null)
                throw new ArgumentNullException(nameof(supportRequest));

            // The user value goes into the Email field.
            supportFormRequest.Email = supportRequest.User;
            // The names and the issue type copy straight across; the following lines rename fields
            // while copying, such as Description becoming IssueDescription and
            // DetailedIssueDescription becoming IssueDetails.
            supportFormRequest.FirstName = supportRequest.FirstName;
            supportFormRequest.LastName = supportRequest.LastName;
            supportFormRequest.IssueType = supportRequest.IssueType;
            supportFormRequest.IssueDescription = supportRequest.Description;
            supportFormRequest.IssueDetails = supportRequest.DetailedIssueDescription;
            // DeviceName fills Device, and ReportSnapshot is cast to bool? to match the request's
            // nullable field.
            supportFormRequest.Device = supportRequest.DeviceName;
            supportFormRequest.ReportSnapshot = (bool?)supportRequest.ReportSnapshot;
            supportFormRequest.SourceFramework = supportRequest.SourceFramework;
            // The app's version is sent as SourceVersion alongside SourceFramework, and Timestamp
            // is copied unchanged.
            supportFormRequest.SourceVersion = supportRequest.AppVersion;
            supportFormRequest.Timestamp = supportRequest.Timestamp;
        }
    }
}
