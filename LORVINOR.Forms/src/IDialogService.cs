/*
 * Declares showing an alert, with an optional caller-chosen OK button label.
 */
using System.Threading.Tasks;

namespace LORVINOR.Forms
{
    public interface IDialogService
    {
        Task ShowAlertAsync(string message, string title);
        Task ShowAlertAsync(string message, string title, string okButton);
    }
}
