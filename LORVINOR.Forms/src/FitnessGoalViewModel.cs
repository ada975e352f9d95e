/*
 * Holds the state of one selectable fitness-goal tile (goal type, caption, image and selected
 * flag) and raises change notification through SetProperty. It also tags analytics for its select
 * command with the goal type.
 */
using LORVINOR.Core;
using LORVINOR.Utilities;
using System.Windows.Input;
using static LORVINOR.Core.Analytics;
using static LORVINOR.Models.MemberProfile;

namespace LORVINOR.Forms
{
    public class FitnessGoalViewModel : ViewModelBase
    {
        public FitnessGoalViewModel(ContentPageBase pageBase, ICommand selectGoalCommand) : base(pageBase)
        {
            this.SelectGoalCommand = selectGoalCommand;
        }

        FitnessGoals goalType;

        public FitnessGoals GoalType
        {
            get => goalType;
            set { this.SetProperty(ref this.goalType, value); }
        }

        string goalName = string.Empty;

        public string GoalName
        {
            get => goalName;
            set { this.SetProperty(ref this.goalName, value); }
        }

        string image = string.Empty;

        public string Image
        {
            get => image;
            set { this.SetProperty(ref this.image, value); }
        }

        /// <summary>
        /// Set by the owner at construction. FitnessGoalsViewModel hands every tile the same
        /// GoalSelectedCommand instance, so this reference is shared across the tiles.
        /// </summary>
        public ICommand SelectGoalCommand { get; set; }

        bool isSelected;

        public bool IsSelected
        {
            get => this.isSelected;
            set { this.SetProperty(ref this.isSelected, value); }
        }

        #region Commands

        /// <summary>
        /// Starts from the base properties and adds the goal only for the select command. For
        /// example, a LoseWeight tile adds GoalType = "LoseWeight".
        /// </summary>
        public override AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
        {
            var commandProperties = base.GetAnalyticsPropertiesForCommand(command);
            // Casting both sides to object forces a reference comparison, so an overloaded == on
            // the command types cannot change the match.
            if ((object)command == (object)this.SelectGoalCommand)
            {
                commandProperties.AddOrUpdate(PropertyKeys.GoalType, this.GoalType.ToString());
            }
            return commandProperties;
        }

        #endregion
    }
}
