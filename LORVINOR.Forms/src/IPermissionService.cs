/*
 * Declares running an action under a Xamarin.Essentials permission type, plus a settings-redirect
 * popup with a title and description.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LORVINOR.Forms
{
    public interface IPermissionService
    {
        Task RunWithPermission<TPermission>(Action action, string title, string description)
            where TPermission : Permissions.BasePlatformPermission, new();

        void ShowSettingsRedirectPopup(string title, string description);
    }
}
