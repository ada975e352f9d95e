/*
 * Backs a placeholder page: the message passed at construction is exposed through a bindable
 * property, and the back command closes the page either modally or from the navigation stack.
 * Which of the two is used depends on a flag fixed at construction.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    public class ComingSoonViewModel : ViewModelBase
    {
        private bool isModal;
        public string PageMessage
        {
            get { return pageMessage; }
            set { SetProperty(ref pageMessage, value); }
        }
        private string pageMessage = string.Empty;

        public ComingSoonViewModel(ContentPageBase page, bool isModal, string screenName, string comingSoonMessage) : base(page)
        {
            this.isModal = isModal;
            this.PageMessage = comingSoonMessage;
        }

        public ICommand BackCommand => LazyCommandInitializer(() => new ExtendedCommand(() => GoBackHandler(), this, "ComingSoonViewModel.Back"));

        private async Task GoBackHandler()
        {
            // The flag must match how this page was shown, because the two pop calls act on
            // different navigation stacks.
            if (isModal)
            {
                await this.PopPageModalAsync();
            }
            else
            {
                await this.PopPageAsync();
            }
        }
    }
}
