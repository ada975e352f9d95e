/*
 * Holds the bindable state of one height-unit option, with every setter routed through the base
 * class SetProperty; what happens on selection is left to the owner's command.
 */
using System.Windows.Input;
using LORVINOR.Utilities;
using static LORVINOR.Models.MemberProfile;

namespace LORVINOR.Forms
{
    /// <summary>
    /// One selectable height unit. Its command is supplied by the owner, and IsSelected marks the
    /// current choice.
    /// </summary>
    public class HeightViewModel : ViewModelBase
    {
        public HeightViewModel(ContentPageBase pageBase, ICommand selectHeightUnitCommand) : base(pageBase)
        {
            // Stored as given and never invoked here, so the owner decides what picking this unit
            // does.
            this.SelectHeightUnitCommand = selectHeightUnitCommand;
        }

        HeightUnits heightUnit;

        public HeightUnits HeightUnit 
        {
            get => heightUnit;
            set { this.SetProperty(ref this.heightUnit, value); }
        }

        /// <summary>
        /// Starts empty, so UnitName reads as empty rather than null until a name is assigned.
        /// </summary>
        string unitName = string.Empty;

        public string UnitName
        {
            get => unitName;
            set { this.SetProperty(ref this.unitName, value); }
        }

        bool isSelected;

        public bool IsSelected
        {
            get => isSelected;
            set { this.SetProperty(ref this.isSelected, value); }
        }

        public ICommand SelectHeightUnitCommand { get; set; }
    }
}
