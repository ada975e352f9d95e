/*
 * Drives a profile editor that either walks a new member through an onboarding carousel (goal,
 * experience, height and weight, photo) or edits an existing profile on a single page. The
 * constructor seeds measurements and units from the given profile, or from configured defaults
 * picked by whether the current region is metric. In onboarding mode it also builds the four step
 * view models and places them, followed by this view model, in CarouselItems. Step commands send
 * only the fields of the step at the current carousel position to the profile service, then
 * advance the carousel or pop the page. Closing sends every field at once and returns home.
 */
using LORVINOR.Core;
using static LORVINOR.Core.Dependencies;
using LORVINOR.Models;
using LORVINOR.Utilities;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using static LORVINOR.Models.MemberProfile;

namespace LORVINOR.Forms
{
    public class EditProfileViewModel : ViewModelBase
    {
        /// <summary>
        /// Set once in the constructor; it decides whether CarouselItems is filled and whether
        /// finishing a step advances the carousel or pops the page.
        /// </summary>
        public readonly bool IsOnboarding;

        /// <summary>
        /// Zero-based index into CarouselItems; with the onboarding list it runs from 0 (goals) to
        /// 4 (this view model).
        /// </summary>
        private int carouselPosition;
        public SmartObservableCollection<ViewModelBase> CarouselItems { get; } = new SmartObservableCollection<ViewModelBase>();

        /// <summary>
        /// Starts as "Close"; the step handlers switch it to "Next" during onboarding and back to
        /// "Close" otherwise.
        /// </summary>
        private string buttonText = "Close";

        private MemberProfile.FitnessExperiences fitnessExperience;
        private MemberProfile.FitnessGoals fitnessGoal;

        public FitnessGoalsViewModel FitnessGoalsViewModel { get; private set; }
        public FitnessExperiencesViewModel FitnessExperienceViewModel { get; private set; }
        public HeightWeightViewModel HeightWeightViewModel { get; private set; }
        public PhotoViewModel PhotoViewModel { get; private set; }

        private double height;
        private double weight;
        private MemberProfile.HeightUnits heightUnit = MemberProfile.HeightUnits.Inches;
        private MemberProfile.WeightUnits weightUnit = MemberProfile.WeightUnits.Pounds;

        private bool showCmInput;

        private System.Globalization.RegionInfo userRegion;

        private byte[] profilePicture;
        private bool profilePictureSaved;
        private MemberProfile memberProfile;
        private readonly IPermissionService _permissionService;

        #region Properties

        /// <summary>
        /// Also raises PageNumber because that property is computed from this one and has no setter
        /// of its own; without it a bound page counter would go stale.
        /// </summary>
        public int CarouselPosition
        {
            get => carouselPosition;
            set
            {
                SetProperty(ref carouselPosition, value);
                OnPropertyChanged(nameof(PageNumber));
            }
        }

        public string ButtonText
        {
            get => buttonText;
            set => SetProperty(ref buttonText, value);
        }

        /// <summary>
        /// Assigns and raises the change notification directly instead of going through
        /// SetProperty, as FitnessGoal below also does.
        /// </summary>
        public FitnessExperiences FitnessExperience
        {
            get => fitnessExperience;
            set
            {
                fitnessExperience = value;
                OnPropertyChanged(nameof(FitnessExperience));
            }
        }

        public FitnessGoals FitnessGoal
        {
            get => fitnessGoal;
            set
            {
                fitnessGoal = value;
                OnPropertyChanged(nameof(FitnessGoal));
            }
        }

        public double Height
        {
            get => height;
            set => SetProperty(ref height, value);
        }

        public double Weight
        {
            get => weight;
            set => SetProperty(ref weight, value);
        }

        public HeightUnits HeightUnit
        {
            get => heightUnit;
            set => SetProperty(ref heightUnit, value);
        }

        public WeightUnits WeightUnit
        {
            get => weightUnit;
            set => SetProperty(ref weightUnit, value);
        }

        public bool ShowCmInput
        {
            get => showCmInput;
            set => SetProperty(ref showCmInput, value);
        }

        public System.Globalization.RegionInfo UserRegion
        {
            get => userRegion;
            set => SetProperty(ref userRegion, value);
        }

        /// <summary>
        /// One-based view of the position: position 0 shows page 1 and position 4 shows page 5.
        /// </summary>
        public int PageNumber => CarouselPosition + 1;
        
        public byte[] ProfilePicture
        {
            get => profilePicture;
            set => SetProperty(ref profilePicture, value);
        }

        public bool ProfilePictureSaved
        {
            get => profilePictureSaved;
            set => SetProperty(ref profilePictureSaved, value);
        }

        public MemberProfile MemberProfile
        {
            get => memberProfile;
            set => SetProperty(ref memberProfile, value);
        }

        #endregion


        #region Commands

        /// <summary>
        /// Saves the fields of the step at CarouselPosition and then advances or leaves the page;
        /// see ProfileStepCompletedHandler.
        /// </summary>
        public ICommand ProfileStepCompletedCommand
        {
            get
            {
                return LazyCommandInitializer(()
                    => new ExtendedCommand(
                                async () => await ProfileStepCompletedHandler(), this, $"{nameof(EditProfileViewModel)}.ProfileStepCompleted"));
            }
        }

        /// <summary>
        /// Starts the picture upload without waiting for it, then advances or leaves the page.
        /// </summary>
        public ICommand PhotoStepCompletedCommand
        {
            get
            {
                return LazyCommandInitializer(()
                    => new ExtendedCommand(
                                async () => await PhotoStepCompletedHandler(), this, $"{nameof(EditProfileViewModel)}.PhotoStepCompleted"));
            }
        }

        /// <summary>
        /// Saves every field before going home, while CloseWithoutSaveCommand goes home directly.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return LazyCommandInitializer(()
                    => new ExtendedCommand(
                                CloseHandler, this, $"{nameof(EditProfileViewModel)}.Close"));
            }
        }

        public ICommand CloseWithoutSaveCommand
        {
            get
            {
                return LazyCommandInitializer(()
                    => new ExtendedCommand(
                                CloseWithoutSaveHandler, this, $"{nameof(EditProfileViewModel)}.CloseWithoutSave"));
            }
        }

        public ICommand BackCommand
        {
            get
            {
                return LazyCommandInitializer(()
                    => new ExtendedCommand(
                                async () => await BackHandler(), this, $"{nameof(EditProfileViewModel)}.Back"));
            }
        }
        #endregion

        public EditProfileViewModel(ContentPageBase page, bool onboarding, MemberProfile profile, IPermissionService permissionService)
            : base(page)
        {
            _permissionService = permissionService;
            IsOnboarding = onboarding;
            // Read once here; its IsMetric flag chooses between the centimetre/kilogram and
            // inch/pound defaults below.
            UserRegion = System.Globalization.RegionInfo.CurrentRegion;

            // With no profile, a fresh MemberProfile is used and the measurements take configured
            // defaults in the region's units, e.g. a metric region gets Centimeters with the
            // configured centimetre default.
            if (profile == null)
            {
                MemberProfile = new MemberProfile();

                if (UserRegion.IsMetric)
                {
                    HeightUnit = MemberProfile.HeightUnits.Centimeters;
                    Height = AppConfiguration.Current.Get(x => x.Settings.ProfileDefaultHeightInCentimeters);

                    WeightUnit = MemberProfile.WeightUnits.Kilograms;
                    Weight = AppConfiguration.Current.Get(x => x.Settings.ProfileDefaultWeightInKilograms);
                }
                else
                {
                    HeightUnit = MemberProfile.HeightUnits.Inches;
                    Height = AppConfiguration.Current.Get(x => x.Settings.ProfileDefaultHeightInInches);

                    WeightUnit = MemberProfile.WeightUnits.Pounds;
                    Weight = AppConfiguration.Current.Get(x => x.Settings.ProfileDefaultWeightInPounds);
                }
            }
            else
            {
                MemberProfile = profile;

                // Null profile values fall back to the current field values, which for goal and
                // experience are still the enum defaults at this point.
                FitnessExperience = MemberProfile.FitnessExperience ?? FitnessExperience;
                FitnessGoal = MemberProfile.FitnessGoal ?? FitnessGoal;

                Height = MemberProfile.Height ?? Height;
                Weight = MemberProfile.Weight ?? Weight;

                // Units are copied even when the matching measurement is null; the blocks below
                // then replace both unit and value, so a default value is never paired with a unit
                // from the other system.
                WeightUnit = MemberProfile.WeightUnit;
                HeightUnit = MemberProfile.HeightUnit;

                ProfilePicture = MemberProfile.ProfilePicture;

                // Height and weight are handled separately: a profile with a height but no weight
                // keeps its height unit, while the weight takes the region default.
                if (MemberProfile.Height == null)
                {
                    if (UserRegion.IsMetric)
                    {
                        HeightUnit = MemberProfile.HeightUnits.Centimeters;
                        Height = AppConfiguration.Current.Get(x => x.Settings.ProfileDefaultHeightInCentimeters);
                    }
                    else
                    {
                        HeightUnit = MemberProfile.HeightUnits.Inches;
                        Height = AppConfiguration.Current.Get(x => x.Settings.ProfileDefaultHeightInInches);
                    }
                }

                if (MemberProfile.Weight == null)
                {
                    if (UserRegion.IsMetric)
                    {
                        WeightUnit = MemberProfile.WeightUnits.Kilograms;
                        Weight = AppConfiguration.Current.Get(x => x.Settings.ProfileDefaultWeightInKilograms);
                    }
                    else
                    {
                        WeightUnit = MemberProfile.WeightUnits.Pounds;
                        Weight = AppConfiguration.Current.Get(x => x.Settings.ProfileDefaultWeightInPounds);
                    }
                }
            }

            // Records whether the profile arrived with a picture.
            if (ProfilePicture == null)
            {
                ProfilePictureSaved = false;
            }
            else
            {
                ProfilePictureSaved = true;
            }

            // Outside onboarding the step view models stay null and CarouselItems stays empty, so
            // UpdateMemberProfile finds every position out of range and sends all fields.
            if (IsOnboarding)
            {
                FitnessGoalsViewModel = new FitnessGoalsViewModel(Page, this);
                FitnessExperienceViewModel = new FitnessExperiencesViewModel(Page, this, CancellationToken.None);
                HeightWeightViewModel = new HeightWeightViewModel(Page, this);
                PhotoViewModel = new PhotoViewModel(Page, this, _permissionService);

                // This order fixes the positions: 0 goals, 1 experience, 2 height and weight, 3
                // photo, 4 this view model. The lookups in UpdateMemberProfile and the position-2
                // check in BackHandler depend on it.
                CarouselItems.Reset(new List <ViewModelBase>
                {
                    FitnessGoalsViewModel,
                    FitnessExperienceViewModel,
                    HeightWeightViewModel,
                    PhotoViewModel,
                    this
                });
            }
        }

        private async Task ProfileStepCompletedHandler()
        {
            if (IsOnboarding)
            {
                // The update is awaited before the position moves, so the carousel advances only
                // after the step is saved; an exception from the update leaves the position
                // unchanged.
                await UpdateMemberProfile(CarouselPosition);
                ButtonText = "Next";
                CarouselPosition++;
            }
            else
            {
                // The update is started without awaiting so the page pops at once; because
                // CarouselItems is empty here, it is a full update.
                LORVINOR.Core.Extensions.TaskExtensions.DoNotAwait(UpdateMemberProfile(CarouselPosition));
                ButtonText = "Close";
                await PopPageAsync(true);
            }
        }

        private async Task PhotoStepCompletedHandler()
        {
            // The upload starts in both modes and is not awaited, so the carousel moves or the
            // page closes whether or not it succeeds.
            LORVINOR.Core.Extensions.TaskExtensions.DoNotAwait(UpdateProfilePicture());

            if (IsOnboarding)
            {
                ButtonText = "Next";
                await Task.Delay(200);
                CarouselPosition++;
            }
            else
            {
                ButtonText = "Close";
                await PopPageAsync(true);
            }
        }

        /// <summary>
        /// Moves past the photo step without uploading the picture.
        /// </summary>
        public void SkipPhoto()
        {
            CarouselPosition++;
        }

        public async void CloseHandler()
        {
            // Position -1 is always out of range, so every field is sent and wearable data is
            // updated before home is shown.
            await UpdateMemberProfile(-1);
            App.Current?.ShowHome();
        }

        public void CloseWithoutSaveHandler()
        {
            App.Current?.ShowHome();
        }

        public async Task BackHandler()
        {
            // On the first step, going back leaves the page; on any later step it moves back one
            // step.
            if (CarouselPosition == 0)
            {
                await PopPageAsync(true);
            }
            else
            {
                CarouselPosition--;
            }

            // After stepping back onto the height and weight step (position 2), its picker is
            // re-enabled.
            if (CarouselPosition == 2)
            {
                HeightWeightViewModel.PickerEnabled = true;
            }
        }

        /// <summary>
        /// Picks the fields to send by comparing the carousel item at the position, by reference,
        /// with each step view model. An out-of-range position sends everything and also updates
        /// wearable data; position 4 (this view model) matches no branch, so nothing is sent.
        /// </summary>
        private async Task UpdateMemberProfile(int carouselViewPosition)
        {
            if (carouselViewPosition < 0 || carouselViewPosition >= CarouselItems.Count)
            {
                await Dependencies.GALDALINServices.UpdateProfile(Height, Weight, FitnessGoal, FitnessExperience, WeightUnit, HeightUnit, ProfilePicture);
                await UpdateWearableDataAsync(Height, Weight, HeightUnit, WeightUnit); 
            }

            else if (CarouselItems[carouselViewPosition] == FitnessGoalsViewModel)
            {
                // Only the goal is sent, with the other values null and the units fixed at Pounds
                // and Inches whatever the member selected.
                await Dependencies.GALDALINServices.UpdateProfile(null, null, FitnessGoal, null, LORVINOR.Models.MemberProfile.WeightUnits.Pounds, LORVINOR.Models.MemberProfile.HeightUnits.Inches, null);
            }
            else if (CarouselItems[carouselViewPosition] == FitnessExperienceViewModel)
            {
                await Dependencies.GALDALINServices.UpdateProfile(null, null, null, FitnessExperience, LORVINOR.Models.MemberProfile.WeightUnits.Pounds, LORVINOR.Models.MemberProfile.HeightUnits.Inches, null);
            }
            else if (CarouselItems[carouselViewPosition] == HeightWeightViewModel)
            {
                // Sends the measurements with their selected units and passes the same values on
                // to the wearables service.
                await Dependencies.GALDALINServices.UpdateProfile(Height, Weight, null, null, WeightUnit, HeightUnit, null);
                await UpdateWearableDataAsync(Height, Weight, HeightUnit, WeightUnit);
            }
            else if (CarouselItems[carouselViewPosition] == PhotoViewModel)
            {
                await Dependencies.GALDALINServices.UpdateProfile(null, null, null, null, LORVINOR.Models.MemberProfile.WeightUnits.Pounds, LORVINOR.Models.MemberProfile.HeightUnits.Inches, ProfilePicture);
            }
        }

        /// <summary>
        /// Returns a completed task when no IWearablesService can be resolved, so callers can await
        /// it either way.
        /// </summary>
        private Task UpdateWearableDataAsync(double? height, double? weight, LORVINOR.Models.MemberProfile.HeightUnits heightUnit, LORVINOR.Models.MemberProfile.WeightUnits weightUnit)
        {
            if (!Dependencies.CanResolve<IWearablesService>())
            {
                return Task.CompletedTask;
            }

            return Dependencies.WearablesService.UpdateBodyDataAsync(height, weight, heightUnit, weightUnit);
        }

        public async Task UpdateProfilePicture()
        {
            // Sends only the picture, with the same fixed Pounds and Inches units as the
            // single-step calls above.
            await Dependencies.GALDALINServices.UpdateProfile(null, null, null, null, LORVINOR.Models.MemberProfile.WeightUnits.Pounds, LORVINOR.Models.MemberProfile.HeightUnits.Inches, ProfilePicture);
        }

    }
}
