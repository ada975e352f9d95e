/*
 * Maps the backend's GALDALIN response and request types to and from the app's own model types,
 * and adds small validity checks and lookups on those responses. Validate overloads check the HTTP
 * status and required content before a Convert overload is used. Workout conversion runs in two
 * stages: each BffRoutine becomes a PredefinedRoutine through the routine Convert, which uses the
 * enum-mapping Convert overloads and the media pickers GetThumbnail and GetStreaming. Collections
 * and content groups then point at those shared instances by workout id. The other members are
 * independent one-shot mappers, along with a coordinate parser.
 */
using LORVINOR.Core.Extensions;
using LORVINOR.Models;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;


namespace LORVINOR.Models.DTO.GALDALIN.MobileService
{
    public static class MobileServiceDTOExtensions
    {
        /// <summary>
        /// Placeholder location that GetThumbnail returns when no image has a usable location, so
        /// ThumbnailURL still gets a non-blank value.
        /// </summary>
        private static readonly string EmptyFileString = "file://";

        /// <summary>
        /// The first five members get implicit values 0 to 4, and each alias below reuses one of
        /// them. SentEmail, Exists and AuthModifiedConfirmationPending therefore compare equal to
        /// MigrationSuccessfullyInitiated, and ToString on a shared value may yield any of its
        /// names. A switch cannot use two names for the same value as separate case labels.
        /// </summary>
        public enum UserMigrationStatus
        {
            MigrationSuccessfullyInitiated,
            UserNotFound,
            UserPreviouslyMigrated,
            UserAlreadyChecked,
            Error,
            // Names the UI gives the same outcomes: the migration e-mail went out (the account exists in the old
            // system and awaits confirmation), already registered, not found, failure.
            SentEmail = MigrationSuccessfullyInitiated,
            Exists = MigrationSuccessfullyInitiated,
            AuthModifiedConfirmationPending = MigrationSuccessfullyInitiated,
            AlreadyRegistered = UserPreviouslyMigrated,
            NotFound = UserNotFound,
            InternalServerError = Error
        }

        #region Validate
        /// <summary>
        /// Besides a 200 status and a result, both Routines and Collections must be non-empty.
        /// ContentGroups is not part of this check.
        /// </summary>
        public static bool Validate(this GALDALINResponse<BffWorkoutsResponse> galdalinResponse)
        {
            return galdalinResponse.StatusCode == 200 &&
                   galdalinResponse.Result != null &&
                   !galdalinResponse.Result.Routines.IsNullOrEmpty() &&
                   !galdalinResponse.Result.Collections.IsNullOrEmpty();
        }

        /// <summary>
        /// Only a 200 status and a non-null result are required; the payload's fields are not
        /// inspected. The guest-unlocked overload below follows the same rule.
        /// </summary>
        public static bool Validate(this GALDALINResponse<BffExercises> galdalinResponse)
        {
            return galdalinResponse.StatusCode == 200 &&
                   galdalinResponse.Result != null;
        }

        public static bool Validate(this GALDALINResponse<BffBlackCardGuestUnlockedResponse> galdalinResponse)
        {
            return galdalinResponse.StatusCode == 200 &&
                   galdalinResponse.Result != null;
        }

        /// <summary>
        /// The invitation also needs a non-empty Url and Description, the only two fields its
        /// Convert copies.
        /// </summary>
        public static bool Validate(this GALDALINResponse<BlackCardInvitation> galdalinResponse)
        {
            return galdalinResponse.StatusCode == 200 &&
                   galdalinResponse.Result != null && !galdalinResponse.Result.Url.IsNullOrEmpty() && !galdalinResponse.Result.Description.IsNullOrEmpty();
        }

        #endregion Validate

        #region Convert

        /// <summary>
        /// A null Eligible counts as not eligible. A null Reason leaves both reason fields null
        /// instead of throwing.
        /// </summary>
        public static Models.UpgradeEligibilityResponse Convert(this UpgradeEligibilityResponse galdalinResponse)
        {
            return new Models.UpgradeEligibilityResponse()
            {
                CanUpgrade = galdalinResponse.Eligible ?? false,
                ReasonCode = galdalinResponse.Reason?.Code,
                ReasonMessage = galdalinResponse.Reason?.Message,
                GaldalinOfferIds = galdalinResponse.GaldalinOfferIds
            };
        }

        /// <summary>
        /// Routines are converted once, and collections then point at those same instances by
        /// GaldalinWorkoutId. A routine listed in several collections is therefore one shared object,
        /// and edits to it show everywhere.
        /// </summary>
        public static Workouts Convert(this BffWorkoutsResponse galdalinResponse, string thumbnailDescription, string streamingDescription)
        {
            if (galdalinResponse == null)
                return null;

            // Each routine is converted exactly once here, with AsNotNull letting a null list
            // yield an empty one. This list is the single source that every collection and content
            // group below searches.
            List<PredefinedRoutine> modelRoutines = galdalinResponse.Routines
                .AsNotNull()
                .Select(r => r.Convert(thumbnailDescription, streamingDescription))
                .ToList();

            Workouts model = new Workouts();

            model.Collections = new List<WorkoutCollection>();
            model.ContentGroups = new List<WorkoutContentGroup>();

            // Collections is enumerated directly here, which Validate's non-empty check for
            // Collections precedes.
            foreach (BffWorkoutCollection galdalinCollection in galdalinResponse.Collections)
            {
                WorkoutCollection collection = new WorkoutCollection();
                collection.DisplayName = galdalinCollection.Name;
                collection.Routines = new List<PredefinedRoutine>();

                // Each referenced id is resolved to the first converted routine with that id, and
                // ids with no match are dropped. For example, references A, X, B, where X is
                // absent from Routines, give a collection of the A and B instances in that order.
                // Each reference is a linear scan, so the cost grows with collections times
                // routines.
                collection.Routines = galdalinCollection.Routines.AsNotNull()
                   .Select(routine => modelRoutines.FirstOrDefault(r => r.GaldalinWorkoutId == routine.GaldalinWorkoutId))
                   .Where(r => r != null)
                   .ToList();

                // A collection whose references all failed to resolve is left out entirely.
                if (collection.Routines.Any())
                {
                    model.Collections.Add(collection);
                }
            }

            List<string> trainersList = new List<string>();

            // The free trainer list is built only from routines reachable through the kept
            // top-level collections, not from every routine in the response.
            model.Collections.ForEach(collection =>
            {
                collection.Routines.ForEach(routine =>
                {
                    trainersList.AddRange(routine.Trainers);
                });
            });
            // Duplicates are removed before sorting with the default string comparer. For example,
            // trainer lists [b, a] and [a] give [a, b].
            model.FreeTrainersList = trainersList.Distinct().OrderBy(name => name).ToList();

            foreach (BffWorkoutContentGroup contentGroup in galdalinResponse.ContentGroups)
            {
                var workoutContentGroup = new WorkoutContentGroup();
                workoutContentGroup.DisplayName = contentGroup.Name;
                workoutContentGroup.Collections = new List<WorkoutCollection>();

                // Unlike top-level collections, a collection inside a content group is kept even
                // when none of its routine ids resolve.
                foreach (BffWorkoutCollection galdalinCollection in contentGroup.Collections)
                {
                    WorkoutCollection collection = new WorkoutCollection();
                    collection.DisplayName = galdalinCollection.Name;
                    collection.Routines = new List<PredefinedRoutine>();

                    collection.Routines = galdalinCollection.Routines.AsNotNull()
                       .Select(routine => modelRoutines.FirstOrDefault(r => r.GaldalinWorkoutId == routine.GaldalinWorkoutId))
                       .Where(r => r != null)
                       .ToList();

                    workoutContentGroup.Collections.Add(collection);
                }

                // A content group is dropped only when it has no collections at all. A group whose
                // collections are all empty is still added.
                if (workoutContentGroup.Collections.Any())
                {
                    model.ContentGroups.Add(workoutContentGroup);
                }
            }

            // The same list is reused for the premium names, so it has to be emptied first.
            // Otherwise the free names would leak into PremiumTrainersList.
            trainersList.Clear();

            model.ContentGroups.ForEach(contentGroup =>
            {
                contentGroup.Collections.ForEach(collection =>
                {
                    collection.Routines.ForEach(routine =>
                    {
                        trainersList.AddRange(routine.Trainers);
                    });
                });
            });
            model.PremiumTrainersList = trainersList.Distinct().OrderBy(name => name).ToList();

            model.AllRoutines = modelRoutines;
            // The featured routine is the one whose id equals the response's FeaturedRoutine id.
            // When that is absent or unmatched, the first routine is used. For routines A, B, C, a
            // featured id of B gives B, and no featured id gives A. With no routines at all the
            // result is null.
            model.FeaturedRoutine = model.AllRoutines.FirstOrDefault(r => r.GaldalinWorkoutId.Equals(galdalinResponse.FeaturedRoutine?.GaldalinWorkoutId)) ?? model.AllRoutines.FirstOrDefault();
            model.FeaturedRoutineActionText = galdalinResponse.FeaturedRoutine?.ActionText ?? string.Empty;

            return model;
        }

        /// <summary>
        /// Missing numeric fields become zero durations, and a missing MET becomes 1. A missing
        /// visibility window becomes MinValue to MaxValue, so such a routine is never hidden by
        /// date. A body area that cannot be mapped becomes Unknown, and format and difficulty fall
        /// back to their enum defaults.
        /// </summary>
        public static PredefinedRoutine Convert(this BffRoutine galdalinRoutine, string thumbnailDescription, string streamingDescription)
        {
            // For example, DurationInSeconds 1800 gives a 30-minute TotalDuration, and null gives
            // TimeSpan.Zero. Circuits always starts empty, because this mapping fills nothing into
            // it.
            var predefinedRoutine = new PredefinedRoutine
            {
                GaldalinWorkoutId = galdalinRoutine.GaldalinWorkoutId,
                Name = galdalinRoutine.Name,
                TotalDuration = TimeSpan.FromSeconds(galdalinRoutine.DurationInSeconds ?? 0),
                RestDuration = TimeSpan.FromSeconds(galdalinRoutine.RestDurationInSeconds ?? 0),
                ExcerciseDuration = TimeSpan.FromSeconds(galdalinRoutine.ExerciseDurationInSeconds ?? 0),
                Category = galdalinRoutine.Category,
                Format = galdalinRoutine.Format.Convert() ?? default,
                PreviouslyCompleted = PredefinedRoutine.Completion.Unknown,
                ThumbnailURL = galdalinRoutine.Media.GetThumbnail(thumbnailDescription)?.Location,
                LongFormVideoURL = galdalinRoutine.Media.GetStreaming(streamingDescription)?.Location,
                IsFeatured = galdalinRoutine.Featured ?? false,
                VisibilityStartDate = galdalinRoutine.Visibility?.StartDate ?? DateTime.MinValue,
                VisibilityEndDate = galdalinRoutine.Visibility?.EndDate ?? DateTime.MaxValue,
                PotentialCaloriesBurned = galdalinRoutine.PotentialCaloriesBurned,
                Description = galdalinRoutine.Description,
                MetValue = galdalinRoutine.Met ?? 1,
                Circuits = new List<PredefinedCircuit>(),
                RoutineBodyArea = galdalinRoutine.BodyArea.Convert() ?? Models.BodyArea.Unknown,
                DifficultyLevel = galdalinRoutine.ExperienceLevel.Convert() ?? default
            };

            var equipment = new List<ActivityModelExtension.Equipment>();
            // Each value is cast to its nullable form because the mapping Convert is declared on
            // Equipment?, and an extension method only binds to a receiver of that exact nullable
            // type. The goal and experience loops below do the same. AddIfHasValue receives the
            // mapped nullable.
            foreach (Equipment equipmentItem in galdalinRoutine.Equipment)
                equipment.AddIfHasValue(((Equipment?)equipmentItem).Convert());
            predefinedRoutine.Equipment = equipment;

            var fitnessGoals = new List<MemberProfile.FitnessGoals>();
            foreach (FitnessGoal fitnessGoal in galdalinRoutine.FitnessGoals)
                fitnessGoals.AddIfHasValue(((FitnessGoal?)fitnessGoal).Convert());
            predefinedRoutine.FitnessGoals = fitnessGoals;

            var contentTypes = new List<string>();
            // Content types and trainer names are copied into fresh lists through AddIfNotNull, so
            // the model does not share the DTO's lists.
            foreach (string contentType in galdalinRoutine.ContentType)
                contentTypes.AddIfNotNull(contentType);
            predefinedRoutine.ContentType = contentTypes;

            var trainers = new List<string>();
            foreach (string trainer in galdalinRoutine.Trainers)
                trainers.AddIfNotNull(trainer);
            predefinedRoutine.Trainers = trainers;

            var workoutExperiences = new List<Models.WorkoutExperience>();
            foreach (WorkoutExperience workoutExperience in galdalinRoutine.WorkoutExperiences)
                workoutExperiences.AddIfHasValue(((WorkoutExperience?)workoutExperience).Convert());
            predefinedRoutine.RoutineWorkoutExperiences = workoutExperiences;

            return predefinedRoutine;
        }

        /// <summary>
        /// A null HasNext becomes false, which reads as the last page. A check-in with no DateTime
        /// gets DateTime's default value.
        /// </summary>
        public static CheckInsHistory Convert(this CheckInHistoryResponse galdalinResponse)
        {
            return new CheckInsHistory()
            {
                HomeClub = galdalinResponse.HomeClub,
                HasNext = galdalinResponse.HasNext ?? false,
                CheckIns = galdalinResponse.Checkins.Select(item => new CheckInModel()
                {
                    Date = item.DateTime ?? default,
                    ClubName = item.ClubName
                }).ToList()
            };
        }

        public static BillingHistory Convert(this PaymentHistoryResponse galdalinResponse)
        {
            return new BillingHistory()
            {
                HasNext = galdalinResponse.HasNext ?? false,
                BillingHistoryList = galdalinResponse.Payments.Select(item => new BillingHistoryModel()
                {
                    Description = item.Description,
                    Date = item.Date ?? default,
                    Amount = Math.Abs(item.Amount ?? 0),
                    LateFee = item.LateFee,
                    ServiceFee = item.ServiceFee
                }).ToList()
            };
        }

        /// <summary>
        /// Fills an existing ticket request in place rather than creating one, so fields not
        /// assigned here keep whatever the caller set.
        /// </summary>
        public static void ConvertFrom(this SupportTicketRequest supportFormRequest, SupportRequest supportRequest)
        {
            supportFormRequest.FirstName = supportRequest.FirstName;
            supportFormRequest.LastName = supportRequest.LastName;
            supportFormRequest.Email = supportRequest.Email;
            supportFormRequest.Description = supportRequest.IssueDescription;
            // A phone type other than iPhone or Android leaves the ticket's current PhoneType
            // untouched.
            supportFormRequest.PhoneType = supportRequest.PhoneTypeSelected switch
            {
                (PhoneTypes.iPhone) => SupportTicketDeviceTypes.IOS,
                (PhoneTypes.Android) => SupportTicketDeviceTypes.ANDROID,
                _ => supportFormRequest.PhoneType
            };

            // Any request type without a specific ticket type, including ones added to
            // RequestTypes later, is sent as OTHER.
            supportFormRequest.RequestType = supportRequest.RequestTypeSelected switch
            {
                (RequestTypes.CoolIdeasForApp) => SupportTicketTypes.COOL_IDEA,
                (RequestTypes.ProblemLinkingMembership) => SupportTicketTypes.ACCOUNT_LINKING_PROBLEM,
                (RequestTypes.ProblemLoggingActivity) => SupportTicketTypes.ACTIVITY_LOGGING_PROBLEM,
                (RequestTypes.ProblemLoggingIn) => SupportTicketTypes.LOGIN_PROBLEM,
                (RequestTypes.ProblemWithDashboard) => SupportTicketTypes.DASHBOARD_PROBLEM,
                (RequestTypes.ProblemWithProfile) => SupportTicketTypes.PROFILE_PROBLEM,
                (RequestTypes.ProblemWithSessions) => SupportTicketTypes.SESSION_PROBLEM,
                (RequestTypes.ProblemWithWorkouts) => SupportTicketTypes.WORKOUT_PROBLEM,
                _ => SupportTicketTypes.OTHER
            };

            // ImageCount is reset first so the count matches this request even when the target
            // object was filled before. Image is only assigned when a screenshot exists.
            supportFormRequest.ImageCount = 0;

            if (supportRequest.Screenshot != null)
            {
                supportFormRequest.Image = ByteArrayToImageRequest(supportRequest.Screenshot);
                supportFormRequest.ImageCount = 1;
            }
        }

        /// <summary>
        /// The bytes are always labelled JPG, whatever format they are actually in. The array
        /// reference is stored, not copied.
        /// </summary>
        public static SupportTicketImage ByteArrayToImageRequest(byte[] imageBytes)
        {
            return new SupportTicketImage
            {
                File = imageBytes,
                RequestType = SupportTicketImageTypes.JPG
            };
        }

        #region Equipments

        public static RoutineFormat? Convert(this Format? galdalinFormat)
        {
            // A new dictionary is built on every call. The result is whatever Lookup returns for
            // the given nullable key, and callers fall back with ?? when it yields null.
            var dictionary = new Dictionary<Format, RoutineFormat>
            {
                { Format.STANDARD, RoutineFormat.Standard },
                { Format.LONG_FORM, RoutineFormat.LongForm },
                { Format.INFORMATIONAL, RoutineFormat.Informational },
                { Format.TSC, RoutineFormat.TSC }
            };

            return dictionary.Lookup(galdalinFormat);
        }
        /// <summary>
        /// The source and target enums share member names apart from casing, except BODYWEIGHT,
        /// which maps to Bodyweight. An equipment value missing from this table yields no entry in
        /// the routine's Equipment list.
        /// </summary>
        public static ActivityModelExtension.Equipment? Convert(this Equipment? galdalinEquipment)
        {
            var dictionary = new Dictionary<Equipment, Models.ActivityModelExtension.Equipment>()
            {
                {Equipment.BATTLE_ROPE, Models.ActivityModelExtension.Equipment.BattleRope},
                {Equipment.BODYWEIGHT, Models.ActivityModelExtension.Equipment.Bodyweight},
                {Equipment.BOSU_BALL, Models.ActivityModelExtension.Equipment.BosuBall},
                {Equipment.DUMBBELL, Models.ActivityModelExtension.Equipment.Dumbbell},
                {Equipment.KETTLEBELL, Models.ActivityModelExtension.Equipment.Kettlebell},
                {Equipment.MAT, Models.ActivityModelExtension.Equipment.Mat},
                {Equipment.MEDICINE_BALL, Models.ActivityModelExtension.Equipment.MedicineBall},
                {Equipment.RESISTANCE_BAND, Models.ActivityModelExtension.Equipment.ResistanceBand},
                {Equipment.STABILITY_BALL, Models.ActivityModelExtension.Equipment.StabilityBall},
                {Equipment.STRENGTH_BAND, Models.ActivityModelExtension.Equipment.StrengthBand},
                {Equipment.TRX, Models.ActivityModelExtension.Equipment.TRX},
                {Equipment.CABLE, Models.ActivityModelExtension.Equipment.Cable},
                {Equipment.DIP_BAR, Models.ActivityModelExtension.Equipment.DipBar},
                {Equipment.MACHINE, Models.ActivityModelExtension.Equipment.Machine},
                {Equipment.PULLUP_BAR, Models.ActivityModelExtension.Equipment.PullupBar},
                {Equipment.ROPE_PULL, Models.ActivityModelExtension.Equipment.RopePull},
                {Equipment.STEP, Models.ActivityModelExtension.Equipment.Step},
                {Equipment.STEP_PLATFORM, Models.ActivityModelExtension.Equipment.StepPlatform},
                {Equipment.BIKE, Models.ActivityModelExtension.Equipment.Bike},
                {Equipment.ELLIPTICAL, Models.ActivityModelExtension.Equipment.Elliptical},
                {Equipment.TREADMILL, Models.ActivityModelExtension.Equipment.Treadmill},
            };
            return dictionary.Lookup(galdalinEquipment);
        }

        #endregion Equipments

        #region Fitness Goals
        /// <summary>
        /// The source and target names differ here, for example BUILD_MUSCLE becomes
        /// IncreaseStrength. The inline comments give the target labels.
        /// </summary>
        static MemberProfile.FitnessGoals? Convert(this FitnessGoal? galdalinFitnessGoal)
        {
            var dictionary = new Dictionary<FitnessGoal, MemberProfile.FitnessGoals>()
            {
                {FitnessGoal.BUILD_MUSCLE, MemberProfile.FitnessGoals.IncreaseStrength}, /*Increase Strength*/
                {FitnessGoal.IMPROVE_ENDURANCE, MemberProfile.FitnessGoals.BoostEndurance}, /*Boost Endurance*/
                {FitnessGoal.IMPROVE_FLEXIBILITY, MemberProfile.FitnessGoals.ImproveFlexibility}, /*Improve Flexibility*/
                {FitnessGoal.LOSE_WEIGHT, MemberProfile.FitnessGoals.LoseWeight}, /*Lose Weight*/
                {FitnessGoal.STAY_ACTIVE, MemberProfile.FitnessGoals.StayActive} /*Stay Active*/
            };
            return dictionary.Lookup(galdalinFitnessGoal);
        }

        #endregion Fitness Goals

        #region Workout Experience

        /// <summary>
        /// A one-to-one mapping between enums whose member names are identical.
        /// </summary>
        static Models.WorkoutExperience? Convert(this WorkoutExperience? galdalinWorkoutExperience)
        {
            var dictionary = new Dictionary<WorkoutExperience, Models.WorkoutExperience>()
            {
                {WorkoutExperience.AGILITY, Models.WorkoutExperience.AGILITY },
                {WorkoutExperience.CARDIO, Models.WorkoutExperience.CARDIO },
                {WorkoutExperience.ENDURANCE, Models.WorkoutExperience.ENDURANCE },
                {WorkoutExperience.HIGHER_INTENSITY, Models.WorkoutExperience.HIGHER_INTENSITY },
                {WorkoutExperience.LOW_IMPACT, Models.WorkoutExperience.LOW_IMPACT },
                {WorkoutExperience.MIGHTY_MINUTE, Models.WorkoutExperience.MIGHTY_MINUTE },
                {WorkoutExperience.MOBILITY, Models.WorkoutExperience.MOBILITY },
                {WorkoutExperience.STRENGTH, Models.WorkoutExperience.STRENGTH }
            };

            return dictionary.Lookup(galdalinWorkoutExperience);
        }

        #endregion Workout Experience

        #region Experience Level

        /// <summary>
        /// The result feeds DifficultyLevel, where an unmapped level falls back to the enum
        /// default.
        /// </summary>
        static MemberProfile.FitnessExperiences? Convert(this ExperienceLevel? galdalinExperienceLevel)
        {
            var dictionary = new Dictionary<ExperienceLevel, MemberProfile.FitnessExperiences>()
            {
                {ExperienceLevel.BEGINNER, MemberProfile.FitnessExperiences.Beginner},
                {ExperienceLevel.INTERMEDIATE, MemberProfile.FitnessExperiences.Intermediate},
                {ExperienceLevel.ADVANCED, MemberProfile.FitnessExperiences.Advanced}
            };

            return dictionary.Lookup(galdalinExperienceLevel);
        }

        #endregion Experience Level

        #region Body Area

        /// <summary>
        /// A body area outside these four reaches the routine as Models.BodyArea.Unknown through
        /// its ?? fallback.
        /// </summary>
        public static Models.BodyArea? Convert(this BodyArea? galdalinBodyArea)
        {
            var dictionary = new Dictionary<BodyArea, Models.BodyArea>
            {
                { BodyArea.CORE, Models.BodyArea.Core },
                { BodyArea.FULL_BODY, Models.BodyArea.FullBody },
                { BodyArea.LOWER_BODY, Models.BodyArea.LowerBody },
                { BodyArea.UPPER_BODY, Models.BodyArea.UpperBody }
            };

            return dictionary.Lookup(galdalinBodyArea);
        }

        #endregion Body Area

        #region Body Part

        /// <summary>
        /// Unlike the other mappings, this one takes a non-nullable BodyPart, so it binds directly
        /// without a cast.
        /// </summary>
        static ActivityModelExtension.BodyPart? Convert(this BodyPart galdalinBodyPart)
        {
            var dictionary = new Dictionary<BodyPart, ActivityModelExtension.BodyPart>()
            {
                {BodyPart.ABS, ActivityModelExtension.BodyPart.ABS},
                {BodyPart.ARMS, ActivityModelExtension.BodyPart.ARMS},
                {BodyPart.BACK, ActivityModelExtension.BodyPart.BACK},
                {BodyPart.GLUTES, ActivityModelExtension.BodyPart.GLUTES},
                {BodyPart.CHEST, ActivityModelExtension.BodyPart.CHEST},
                {BodyPart.HIPS, ActivityModelExtension.BodyPart.HIPS},
                {BodyPart.LEGS, ActivityModelExtension.BodyPart.LEGS},
                {BodyPart.SHOULDERS, ActivityModelExtension.BodyPart.SHOULDERS},
                {BodyPart.CORE, ActivityModelExtension.BodyPart.CORE},
                {BodyPart.FULL_BODY, ActivityModelExtension.BodyPart.FULL_BODY},
            };
            return dictionary.Lookup(galdalinBodyPart);
        }



        #endregion

        /// <summary>
        /// A direct field copy. It is meant to follow the matching Validate check, which guarantees
        /// a non-null result.
        /// </summary>
        public static BlackCardGuestUnlockedModel Convert(this BffBlackCardGuestUnlockedResponse galdalinResponse)
        {
            return new BlackCardGuestUnlockedModel
            {
                UserId = galdalinResponse.UserId,
                ProspectId = galdalinResponse.ProspectId,
                Barcode = galdalinResponse.Barcode
            };
        }

        public static BlackCardInvitationModel Convert(this BlackCardInvitation galdalinResponse)
        {
            return new BlackCardInvitationModel
            {
                Url = galdalinResponse.Url,
                Description = galdalinResponse.Description
            };
        }

        /// <summary>
        /// When there are no images, or every image lacks a location, the placeholder item with
        /// EmptyFileString is returned instead of null.
        /// </summary>
        public static Item GetThumbnail(this Media media, string thumbnailDescription)
        {
            if (media.Images.All(m => string.IsNullOrWhiteSpace(m.Location)))
                return new Item() { Description = thumbnailDescription, Location = EmptyFileString };

            // Picks the first image that has a location and whose description matches
            // case-insensitively. For images ("", thumb), (u1, hero), (u2, Thumb) and the
            // description thumb, the result is u2.
            if (media.Images.Any(r => !string.IsNullOrWhiteSpace(r.Location) && r.Description.Equals(thumbnailDescription, StringComparison.OrdinalIgnoreCase)))
                return media.Images.Where(m => !string.IsNullOrWhiteSpace(m.Location)).First(r => r.Description.Equals(thumbnailDescription, StringComparison.OrdinalIgnoreCase));

            // With no matching description, the first image with any location wins, so u1 in the
            // example above.
            return media.Images.First(m => !string.IsNullOrWhiteSpace(m.Location));
        }

        /// <summary>
        /// Uses the same selection rules as GetThumbnail over the video list. The fallback item
        /// here has an empty location instead of EmptyFileString.
        /// </summary>
        public static Item GetStreaming(this Media media, string streamingDescription)
        {
            if (media.Video.All(m => string.IsNullOrWhiteSpace(m.Location)))
                return new Item() { Description = streamingDescription, Location = string.Empty };

            if (media.Video.Any(r => !string.IsNullOrWhiteSpace(r.Location) && r.Description.Equals(streamingDescription, StringComparison.OrdinalIgnoreCase)))
                return media.Video.Where(m => !string.IsNullOrWhiteSpace(m.Location)).First(r => r.Description.Equals(streamingDescription, StringComparison.OrdinalIgnoreCase));

            return media.Video.First(m => !string.IsNullOrWhiteSpace(m.Location));
        }

        public static bool IsUserBlackCardGuest(this BffUserDetails response)
        {
            // A null response or a null program list both count as not a guest.
            return response?.EnrolledMarketingPrograms?.Contains(MarketingProgramType.BLACK_CARD_GUEST) ?? false;
        }

        public static BffMembership GetMembership(this BffUserDetails response)
        {
            // Only the first membership is returned. It is null when the response or its list is
            // null or the list is empty.
            return response?.Memberships?.FirstOrDefault();
        }

        public static CrowdMeterModel GetDataSource(this BffClubCapacityHistoryResponse response)
        {
            // A null response gives an empty model instead of null, so the caller can bind it
            // directly.
            if (response == null) return new CrowdMeterModel();

            // Max over nullable visits ignores nulls. When the history is empty or every Visits is
            // null it yields null, which Convert.ToInt32 turns into 0.
            var highestVisits = System.Convert.ToInt32(response.CrowdHistory.Max(max => max.Visits));
            var crowdMeterModel = new CrowdMeterModel
            {
                MaxCapacity = response.MaxCapacity > highestVisits ? response.MaxCapacity.GetValueOrDefault() : highestVisits,
                Data = new List<CrowdHistoryItemModel>()
            };
            // Entries missing any of hour, visits or weekday are skipped instead of defaulting to
            // zero.
            crowdMeterModel.Data = response.CrowdHistory.Where(w =>
                        w.HourOfDay.HasValue && w.Visits.HasValue && w.WeekDay.HasValue)
                    .Select(x => new CrowdHistoryItemModel
                    {
                        HoursOfDay = x.HourOfDay.Value,
                        Visits = x.Visits.Value,
                        WeekDay = x.WeekDay.Value
                    }
                ).ToList();
            return crowdMeterModel;
        }

        #endregion

        /// <summary>
        /// Both strings are parsed with the invariant culture, so "40.7" always reads as 40.7
        /// regardless of the device's locale. NumberStyles.Any also accepts thousands separators
        /// and currency symbols. If either parse fails, isValid is false and that value is 0. For
        /// example, ("40.7", "abc") gives (40.7, 0, false).
        /// </summary>
        public static (double latitude, double longitude, bool isValid) TryParse(this Location location)
        {
            var isValidLat = double.TryParse(location.Latitude, NumberStyles.Any, CultureInfo.InvariantCulture, out double latitude);
            var isValidLong = double.TryParse(location.Longitude, NumberStyles.Any, CultureInfo.InvariantCulture, out double longitude);

            return (latitude, longitude, isValidLat && isValidLong);
        }
    }
}
