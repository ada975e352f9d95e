// Stands in for ContextMenu's PickerContextMenuOptions: the option LORVINOR sets on a picker's pop-up menu.
namespace ContextMenu.Forms.Views
{
    public class PickerContextMenuOptions
    {
        public bool CloseMenuOnParentTapped { get; set; }
    }
}
