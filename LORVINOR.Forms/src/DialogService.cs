/*
 * Shows alerts through the Acr.UserDialogs singleton and returns its task so callers can await
 * dismissal; one overload also sets the button text.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;

namespace LORVINOR.Forms
{
    public class DialogService : IDialogService
    {
        public Task ShowAlertAsync(string message, string title)
            => UserDialogs.Instance.AlertAsync(message, title);
        public Task ShowAlertAsync(string message, string title, string okButton)
            => UserDialogs.Instance.AlertAsync(message, title, okButton);
    }
}
