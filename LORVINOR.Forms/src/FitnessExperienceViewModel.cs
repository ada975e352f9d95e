/*
 * Backs one selectable fitness-experience option. It holds the option's level, display name, image
 * and selected state, and each change is raised through SetProperty for binding. The creator
 * supplies the selection command, and when that command runs, the option's level is added to the
 * command's analytics properties.
 */
using LORVINOR.Core;
using LORVINOR.Utilities;
using System.Windows.Input;
using Xamarin.Forms;
using static LORVINOR.Models.MemberProfile;

namespace LORVINOR.Forms
{
    public class FitnessExperienceViewModel : ViewModelBase
    {
        private FitnessExperiences fitnessExperience;
        private bool isSelected;
        private string experienceName = string.Empty;
        private string image = string.Empty;

        public FitnessExperienceViewModel(ContentPageBase pageBase, ICommand selectExperienceCommand) : base(pageBase)
        {
            SelectExperienceCommand = selectExperienceCommand;
        }

        public FitnessExperiences FitnessExperience
        {
            get => fitnessExperience;
            set => SetProperty(ref fitnessExperience, value);
        }

        public string ExperienceName
        {
            get => experienceName;
            set => SetProperty(ref experienceName, value);
        }

        public string Image
        {
            get => image;
            set => SetProperty(ref image, value);
        }

        public ICommand SelectExperienceCommand { get; set; }

        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }

        public override AnalyticsProperties GetAnalyticsPropertiesForCommand(ExtendedCommand command)
        {
            var sourceContextProperties = base.GetAnalyticsPropertiesForCommand(command);

            // The comparison is by reference, so the level is added only when the command instance
            // passed to the constructor is the one running. The enum's ToString gives its member
            // name, such as Beginner.
            if (ReferenceEquals(command, SelectExperienceCommand))
            {
                sourceContextProperties.AddOrUpdate(LORVINOR.Core.Analytics.PropertyKeys.FitnessExperience, FitnessExperience.ToString());
            }

            return sourceContextProperties;
        }

    }
}
