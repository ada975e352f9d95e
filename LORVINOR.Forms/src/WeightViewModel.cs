/*
 * Represents one weight-unit option for binding. The unit, display name and selected flag raise
 * change notifications through SetProperty, and the select command comes from the creator.
 */
using LORVINOR.Models;
using LORVINOR.Utilities;
using System.Windows.Input;

namespace LORVINOR.Forms
{
    public class WeightViewModel: ViewModelBase
    {
        public MemberProfile.WeightUnits WeightUnit { get => weightUnit; set => SetProperty(ref weightUnit, value); }
        private MemberProfile.WeightUnits weightUnit;
        public bool IsSelected { get => isSelected; set => SetProperty(ref isSelected, value); }
        private bool isSelected;

        public string UnitName { get => unitName; set => SetProperty(ref unitName, value); }
        private string unitName = string.Empty;

        /// <summary>
        /// The command is supplied through the constructor and can be replaced later through the
        /// setter.
        /// </summary>
        public ICommand SelectWeightUnitCommand { get; set; }
        public WeightViewModel(ContentPageBase pageBase, ICommand selectWeightUnitCommand) : base(pageBase)
        {
            SelectWeightUnitCommand = selectWeightUnitCommand;
        }
    }
}
