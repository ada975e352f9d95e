/*
 * Runs an action only after a Xamarin.Essentials permission is granted, requesting the permission
 * first when the platform rules allow it. If the permission is still not granted, it instead
 * offers to open the app's settings page. The settings prompt is posted to the main thread.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Essentials;
using Xamarin.Forms;
using LORVINOR.Forms.Resources;

namespace LORVINOR.Forms
{
    public class PermissionService : IPermissionService
    {

        public async Task RunWithPermission<TPermission>(Action action, string title, string description) where TPermission : Permissions.BasePlatformPermission, new()
        {
            PermissionStatus permissionStatus = await Permissions.CheckStatusAsync<TPermission>();

            if (permissionStatus != PermissionStatus.Granted)
            {
                // On iOS the request is made only while the status is Unknown; on Android it is
                // made for every non-granted status, such as Denied.
                if ((Device.RuntimePlatform.Equals("iOS") && permissionStatus == PermissionStatus.Unknown) || (Device.RuntimePlatform.Equals("Android")))
                {
                    permissionStatus = await Permissions.RequestAsync<TPermission>();
                }
            }

            if (permissionStatus == PermissionStatus.Granted)
            {
                action.Invoke();
            }
            else
            {
                ShowSettingsRedirectPopup(title, description);
            }
        }

        public void ShowSettingsRedirectPopup(string title, string description)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var redirectToSettings = await UserDialogs.Instance.ConfirmAsync(description, title, Strings.General_GoToSettingsText, Strings.General_CancelText);
                if (redirectToSettings)
                {
                    AppInfo.ShowSettingsUI();
                }
            });
        }
    }
}
