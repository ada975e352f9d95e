/*
 * Backs a check-your-email screen. It keeps the texts passed to the constructor, toggles between
 * the explanation and the help text, and can return to a login page at the navigation root and
 * start its sign-in. Only ShowExplanation raises change notification through SetProperty; the
 * other properties are plain auto-properties set once here.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using LORVINOR.Utilities;
using LORVINOR.Core;

namespace LORVINOR.Forms
{
    public class CheckEmailViewModel : ViewModelBase
    {
        public CheckEmailViewModel(ContentPageBase page, string callToAction, string explanation,
            string confirmButtonText, string helpButtonText, string helpText) : base(page)
        {
            CallToAction = callToAction;
            ConfirmButtonText = confirmButtonText;
            Explanation = explanation;
            HelpButtonText = helpButtonText;
            HelpText = helpText;
            // Help is offered only when help button text exists, so null, empty or whitespace-only
            // text such as "  " gives false.
            ShowHelp = !string.IsNullOrWhiteSpace(HelpButtonText);
        }

        public string CallToAction {
            get;
            set;
        }
        public string Explanation {
            get;
            set;
        }
        public string ConfirmButtonText{
            get;set;
        }
        public string HelpButtonText {
            get;
            set;
        }
        public bool ShowHelp {
            get;
            set;
        }
        public string HelpText {
            get;
            set;
        }

        /// <summary>
        /// Starts true, so the explanation shows first and the first toggle switches to the help
        /// text.
        /// </summary>
        private bool showExplanation = true;
        public bool ShowExplanation {
            get { return showExplanation; }
            set { SetProperty(ref showExplanation, value); }
        }

        #region FORM
        public ICommand LaunchLogInCommand => LazyCommandInitializer(() => new ExtendedCommand(LaunchLogInFromAppAsync, this, "CheckEmailViewModel.LaunchLogin"));

        private async Task LaunchLogInFromAppAsync() {            
            // If the root is not a LoginPage whose binding context is a LoginViewModel, nothing
            // happens, not even the pop.
            if (GetRootPage() is LoginPage page) {
                if (page.BindingContext is LoginViewModel viewModel) {
                    // The pop is awaited before sign-in runs, so sign-in starts from the login
                    // root.
                    await PopToRootAsync(false, false);
                    viewModel.SignInCommand.Execute(null);
                }
            }
        }

        public ICommand ShowHelpTextCommand => LazyCommandInitializer(()=> new ExtendedCommand(ShowHelpTextHandler, this, "CheckEmailViewModel.ShowHelpText"));

        private void ShowHelpTextHandler() {
            ShowExplanation = !ShowExplanation;
        }
        #endregion
    }
}
