/*
 * Holds one phone type as a selectable item, with the type, whether it is selected, and a
 * selection command that the creator passes in, so a single command can be handed to several
 * items.
 */
using LORVINOR.Models;
using System.Windows.Input;

namespace LORVINOR.Forms
{
    public class PhoneTypeViewModel : ViewModelBase
    {
        #region Private variables

        private PhoneTypes phoneType;
        private bool isSelected;

        #endregion

        /// <summary>
        /// The command is not built here; whatever the caller supplies is exposed unchanged, and
        /// the page goes to ViewModelBase.
        /// </summary>
        public PhoneTypeViewModel(ContentPageBase pageBase, ICommand selectPhoneTypeCommand) : base (pageBase)
        {
            SelectPhoneTypeCommand = selectPhoneTypeCommand;
        }

        #region Public Properties

        public PhoneTypes PhoneType
        {
            get => phoneType;

            set => SetProperty(ref phoneType, value);
        }

        public ICommand SelectPhoneTypeCommand { get; set; }
        
        public bool IsSelected
        {
            get => isSelected;

            set => SetProperty(ref isSelected, value);
        }

        #endregion
    }
}
