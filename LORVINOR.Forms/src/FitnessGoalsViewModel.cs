/*
 * Builds five goal tiles, three in a top row and two in a bottom row, all wired to one selection
 * command, and keeps the chosen goal in step with an EditProfileViewModel. The constructor
 * highlights the goal already stored on the profile. A tap writes the new goal to the profile,
 * marks that tile selected and then runs the profile's step-completed command.
 */
using System.Collections.Generic;
using System.Linq;
using LORVINOR.Utilities;
using System.Windows.Input;
using static LORVINOR.Models.MemberProfile;

namespace LORVINOR.Forms
{
    public class FitnessGoalsViewModel : ViewModelBase
    {
        private EditProfileViewModel editProfileViewModel;
        private SmartObservableCollection<FitnessGoalViewModel> fitnessGoalsListTopRow = new SmartObservableCollection<FitnessGoalViewModel>();
        private SmartObservableCollection<FitnessGoalViewModel> fitnessGoalsListBottomRow = new SmartObservableCollection<FitnessGoalViewModel>();
        
        public FitnessGoalsViewModel(ContentPageBase page, EditProfileViewModel profileViewModel) : base(page)
        {
            // The tiles must exist before SelectGoal searches AllGoals, and editProfileViewModel
            // must be assigned before SelectGoal reads it. Reordering these three lines would
            // break the restore.
            InitializeGoalsLists();
            this.editProfileViewModel = profileViewModel;
            SelectGoal(profileViewModel.FitnessGoal);

            // The 500 ms minimum between blocking operations is applied only while the profile is
            // onboarding; otherwise the base setting stays.
            if(profileViewModel.IsOnboarding)
            {
                this.MinimumMillisecondsRequiredBetweenBlockingOperations = 500;
            }
        }

        public SmartObservableCollection<FitnessGoalViewModel> FitnessGoalsListTopRow
        {
            get => fitnessGoalsListTopRow;
            set => this.SetProperty(ref this.fitnessGoalsListTopRow, value);
        }

        #region Public methods to maintain tests completly

        /// <summary>
        /// Yields the top row and then the bottom row, dropping any item found in both. It is
        /// recomputed on each read, so replaced row collections are picked up.
        /// </summary>
        public IEnumerable<FitnessGoalViewModel> AllGoals => FitnessGoalsListTopRow.Union(FitnessGoalsListBottomRow);

        public SmartObservableCollection<FitnessGoalViewModel> FitnessGoalsListBottomRow
        {
            get => fitnessGoalsListBottomRow;
            set => this.SetProperty(ref this.fitnessGoalsListBottomRow, value);
        }

        void InitializeGoalsLists()
        {
            // Every tile gets this.GoalSelectedCommand. When a tile executes it, that tile's view
            // model arrives as the handler's argument.
            FitnessGoalsListTopRow.Add(new FitnessGoalViewModel(this.Page, this.GoalSelectedCommand) { GoalType = FitnessGoals.LoseWeight, GoalName = "Lose\nWeight", Image = "checkmark@3x.png" });
            FitnessGoalsListTopRow.Add(new FitnessGoalViewModel(this.Page, this.GoalSelectedCommand) { GoalType = FitnessGoals.IncreaseStrength, GoalName = "Increase\nStrength", Image = "checkmark@3x.png" });
            FitnessGoalsListTopRow.Add(new FitnessGoalViewModel(this.Page, this.GoalSelectedCommand) { GoalType = FitnessGoals.StayActive, GoalName = "Stay\nActive", Image = "checkmark@3x.png" });
            FitnessGoalsListBottomRow.Add(new FitnessGoalViewModel(this.Page, this.GoalSelectedCommand) { GoalType = FitnessGoals.BoostEndurance, GoalName = "Boost\nEndurance", Image = "checkmark@3x.png" });
            FitnessGoalsListBottomRow.Add(new FitnessGoalViewModel(this.Page, this.GoalSelectedCommand) { GoalType = FitnessGoals.ImproveFlexibility, GoalName = "Improve\nFlexibility", Image = "checkmark@3x.png" });
        }

        #endregion

        #region Commands

        public ICommand GoalSelectedCommand => this.LazyCommandInitializer(() => new ExtendedCommand<FitnessGoalViewModel>(this.SelectGoalCommandHandler, this, "FitnessGoalsViewModel.GoalSelected"));

        void SelectGoalCommandHandler(FitnessGoalViewModel selectedGoal)
        {
            // Without a profile view model a tap does nothing.
            if (editProfileViewModel != null)
            {
                // Deselection runs only when the profile already holds a non-Blank goal. That is
                // why this call comes before the new goal is written.
                this.DeselectOtherGoals(selectedGoal);
                editProfileViewModel.FitnessGoal = selectedGoal.GoalType;
                selectedGoal.IsSelected = true;
                // This runs last, so the command sees the updated goal and the highlighted tile.
                editProfileViewModel.ProfileStepCompletedCommand.Execute(null);
            }
        }

        void SelectGoal(FitnessGoals fitnessGoal)
        {
            // Blank means no goal is stored, so no tile is highlighted. In the constructor this
            // value equals the fitnessGoal argument.
            if(editProfileViewModel.FitnessGoal != FitnessGoals.Blank)
            {
                var goalSelected = this.AllGoals.Where(x => x.GoalType.Equals(fitnessGoal)).FirstOrDefault();
                this.DeselectOtherGoals(goalSelected);
                editProfileViewModel.FitnessGoal = goalSelected.GoalType;
                goalSelected.IsSelected = true;
            }
        }

        void DeselectOtherGoals(FitnessGoalViewModel selectedGoal)
        {
            if (editProfileViewModel.FitnessGoal != FitnessGoals.Blank)
            {
                foreach (var goal in AllGoals.Where(x => x.IsSelected = !x.GoalType.Equals(selectedGoal.GoalType)))
                {
                    goal.IsSelected = false;
                }
            }
        }

        #endregion
    }
}
