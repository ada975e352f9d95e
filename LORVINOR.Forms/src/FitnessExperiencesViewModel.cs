/*
 * Drives the fitness-experience step of profile editing. It builds three options (Beginner,
 * Intermediate, Advanced) that all get the same selection command, marks the one matching the
 * profile's current level, and shows a weekly-minutes suggestion read from app configuration.
 * Choosing an option writes the level back to the edit-profile view model, refreshes the
 * suggestion, pauses for about a second and then advances the profile flow. The edit-profile view
 * model is the shared state here: both the options' selection and the suggestion text follow its
 * FitnessExperience.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;
using static LORVINOR.Models.MemberProfile;

namespace LORVINOR.Forms
{
    public class FitnessExperiencesViewModel : ViewModelBase
    {
        private EditProfileViewModel editProfileViewModel;
        /// <summary>
        /// The creator supplies this token. Cancelling it cuts short the pause after a selection,
        /// but the profile step still advances.
        /// </summary>
        private readonly CancellationToken minuteSuggestionTextDelayCancellationToken;
        private string minuteSuggestionText;
        private bool showText = true;
        private SmartObservableCollection<FitnessExperienceViewModel> fitnessExperienceList = new SmartObservableCollection<FitnessExperienceViewModel>();

        public FitnessExperiencesViewModel(ContentPageBase page, EditProfileViewModel profileViewModel, CancellationToken cancellationToken) :
            base(page)
        {
            // The list is built before editProfileViewModel is assigned. The options only capture
            // SelectExperienceCommand, and its handler reads that field when it runs, not at
            // construction.
            InitializeFitnessExperiencesList();

            editProfileViewModel = profileViewModel;

            minuteSuggestionTextDelayCancellationToken = cancellationToken;

            // Restores the stored level on entry. When that level is None, SelectExperience
            // changes nothing and the suggestion text is hidden.
            SelectExperience(profileViewModel.FitnessExperience);
            SetMinuteSuggestionText(profileViewModel.FitnessExperience);

            if (profileViewModel.IsOnboarding)
            {
                // to prevent leaving this view too quickly
                MinimumMillisecondsRequiredBetweenBlockingOperations = 2000;
            }
        }

        public SmartObservableCollection<FitnessExperienceViewModel> FitnessExperienceList
        {
            get => fitnessExperienceList;
            set => SetProperty(ref fitnessExperienceList, value);
        }

        public string MinuteSuggestionText
        {
            get => minuteSuggestionText;
            set => SetProperty(ref minuteSuggestionText, value);
        }

        public bool ShowText
        {
            get => showText;
            set => SetProperty(ref showText, value);
        }

        private void InitializeFitnessExperiencesList()
        {
            FitnessExperienceList.Add(new FitnessExperienceViewModel(Page, SelectExperienceCommand)
            {
                FitnessExperience = FitnessExperiences.Beginner,
                ExperienceName = "Beginner",
                Image = "checkmark@3x.png"
            });

            FitnessExperienceList.Add(new FitnessExperienceViewModel(Page, SelectExperienceCommand)
            {
                FitnessExperience = FitnessExperiences.Intermediate,
                ExperienceName = "Intermediate",
                Image = "checkmark@3x.png"
            });

            FitnessExperienceList.Add(new FitnessExperienceViewModel(Page, SelectExperienceCommand)
            {
                FitnessExperience = FitnessExperiences.Advanced,
                ExperienceName = "Advanced",
                Image = "checkmark@3x.png"
            });
        }

        /// <summary>
        /// This property is passed to each option at construction. Each option's analytics override
        /// compares the running command by reference against the instance it was given.
        /// </summary>
        public ICommand SelectExperienceCommand =>
            LazyCommandInitializer(() => new ExtendedCommand<FitnessExperienceViewModel>(
                SelectExperienceCommandHandler, this, "FitnessExperiencesViewModel.SelectExperience"));

        /// <summary>
        /// The method is async void, so no caller can observe its completion or its errors.
        /// Advancing the step sits in the finally block, so it runs after the pause whether the
        /// pause completes or is cancelled. Nothing happens if no edit-profile view model is set.
        /// </summary>
        private async void SelectExperienceCommandHandler(FitnessExperienceViewModel selectedExperience)
        {
            if (editProfileViewModel != null)
            {
                // The order is: clear the other options, write the level to the profile, then mark
                // this option. This way the chosen option is the last one set.
                DeselectOtherExperiences(selectedExperience);
                editProfileViewModel.FitnessExperience = selectedExperience.FitnessExperience;
                selectedExperience.IsSelected = true;

                // Show min text
                SetMinuteSuggestionText(selectedExperience.FitnessExperience);

                try
                {
                    // The one-second pause gives the user time to see the updated suggestion
                    // before the flow moves to the next step.
                    await Task.Delay(1000, minuteSuggestionTextDelayCancellationToken);
                }
                catch (TaskCanceledException)
                {
                    // operation cancelled is OK to ignore here
                }
                finally
                {
                    // Proceed with next step in edit profile
                    editProfileViewModel.ProfileStepCompletedCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Marks the option whose level matches the argument and writes that level back to the
        /// profile. It is called only from the constructor, with the profile's own level.
        /// </summary>
        private void SelectExperience(FitnessExperiences fitnessExperience)
        {
            if (editProfileViewModel.FitnessExperience != FitnessExperiences.None)
            {
                var selectedExperienceModel = FitnessExperienceList.Where(x =>
                        x.FitnessExperience.Equals(fitnessExperience))
                    .FirstOrDefault();
                DeselectOtherExperiences(selectedExperienceModel);
                editProfileViewModel.FitnessExperience = selectedExperienceModel.FitnessExperience;
                selectedExperienceModel.IsSelected = true;
            }
        }

        private void DeselectOtherExperiences(FitnessExperienceViewModel selectedExperience)
        {
            // With no level set on the profile, this returns without touching any option's
            // IsSelected.
            if (editProfileViewModel.FitnessExperience != FitnessExperiences.None)
            {
                foreach (var experienceModel in FitnessExperienceList.Where(x =>
                    x.IsSelected = !x.FitnessExperience.Equals(selectedExperience.FitnessExperience)))
                {
                    experienceModel.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Maps a level to its configured weekly-minutes text. Beginner and Advanced have their own
        /// settings, and any other non-None level uses the intermediate setting. For example, if
        /// WeeklyAdvancedExerciseMinutes were 150, Advanced would show "150 mins." and set ShowText
        /// to true. None only hides the text and leaves the previous string in place.
        /// </summary>
        private void SetMinuteSuggestionText(FitnessExperiences selectedExperience)
        {
            if (selectedExperience != FitnessExperiences.None)
            {
                if (selectedExperience == FitnessExperiences.Beginner)
                {
                    MinuteSuggestionText = AppConfiguration.Current.Get(x => $"{x.Settings.WeeklyBeginnerExerciseMinutes} mins.");
                }
                else if (selectedExperience == FitnessExperiences.Advanced)
                {
                    MinuteSuggestionText = AppConfiguration.Current.Get(x => $"{x.Settings.WeeklyAdvancedExerciseMinutes} mins.");
                }
                else
                {
                    MinuteSuggestionText = AppConfiguration.Current.Get(x => $"{x.Settings.WeeklyIntermediateExerciseMinutes} mins.");
                }

                ShowText = true;
                return;
            }
            else
            {
                ShowText = false;
            }
        }
    }
}
