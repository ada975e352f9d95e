/*
 * Gates a scanner action behind camera permission. The extension method checks the current status,
 * may ask the user, and runs the supplied continuation only once permission is granted. When
 * access is not obtained, it shows a confirm dialog that can open the app's settings page. Each
 * call queries the permission plugin afresh.
 */
using LORVINOR.Utilities;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Threading.Tasks;

namespace LORVINOR.Forms.Scanner
{
    public static class ScannerPageExtensions
    {
        /// <summary>
        /// Awaiting this also awaits next when it runs, and next never runs when permission ends up
        /// not granted.
        /// </summary>
        public static async Task IfCameraAvailable(this ScannerPage scannerPage, Func<ScannerPage, Task> next)
        {
            PermissionStatus png;

            png =  await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);

            if (png != PermissionStatus.Granted)
            {
                bool permissionsIssue = false;

                // On iOS a request is made only when the status is Unknown, so a Denied status
                // goes straight to the settings popup. Platforms other than iOS and Android leave
                // permissionsIssue false and take that popup path too.
                if (Xamarin.Forms.Device.RuntimePlatform.Equals("iOS"))
                {
                    permissionsIssue = png == PermissionStatus.Unknown;
                }
                else if (Xamarin.Forms.Device.RuntimePlatform.Equals("Android"))
                {
                    // Always true inside this branch, so Android requests on every non-granted
                    // status.
                    permissionsIssue = png != PermissionStatus.Granted;
                }

                if (permissionsIssue)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);

                    // If the result has no camera entry, neither next nor the popup runs.
                    if (results.ContainsKey(Permission.Camera))
                    {
                        png = results[Permission.Camera];
                        if (png == PermissionStatus.Granted)
                        {
                            await next(scannerPage);
                        }
                        else
                        {
                            // Queued to the main thread without being awaited, so this method
                            // returns before the user answers.
                            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                            {
                                await ShowSettingsRedirectPopup();
                            });
                        }
                        
                    }
                }
                else
                {
                    Logger.Current.Debug("Camera permissions denied.");

                    await ShowSettingsRedirectPopup();
                }
            }
            else
            {
                await next(scannerPage);
            }
        }
        static async Task ShowSettingsRedirectPopup()
        {
            var result = await Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync(
                    Resources.Strings.General_CameraPermissionsDescription,
                    Resources.Strings.General_CameraPermissionsTitle,
                    Resources.Strings.General_GoToSettingsText,
                    cancelText: Resources.Strings.General_CancelText,
                    cancelToken: null
                );

            if (result)
            {
                CrossPermissions.Current.OpenAppSettings();
            }
        }
    }
}
