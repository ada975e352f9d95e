// Stand-in for the Plugin.Permissions package: each permission's status as the phone's user left it; a
// request shows on the console and is granted, as a user tapping Allow would.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    /// <summary>
    /// Only these two permissions exist in this stub, whereas the plugin's enum names many more,
    /// such as location and contacts.
    /// </summary>
    public enum Permission
    {
        Unknown,
        Camera
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
        Unknown
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);

        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);

        bool OpenAppSettings();
    }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static IPermissions Current { get; } = new UserPermissions();

        private sealed class UserPermissions : IPermissions
        {
            private readonly Dictionary<Permission, PermissionStatus> statuses = new Dictionary<Permission, PermissionStatus>();

            public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
            {
                lock (statuses)
                {
                    return Task.FromResult(statuses.TryGetValue(permission, out var status) ? status : PermissionStatus.Unknown);
                }
            }

            public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
            {
                var results = new Dictionary<Permission, PermissionStatus>();
                lock (statuses)
                {
                    foreach (var permission in permissions)
                    {
                        Console.WriteLine($"[phone] permission request: {permission} -> allowed");
                        statuses[permission] = results[permission] = PermissionStatus.Granted;
                    }
                }
                return Task.FromResult(results);
            }

            /// <summary>
            /// Prints and reports success without opening anything, where the plugin opens the
            /// app's page in the system settings.
            /// </summary>
            public bool OpenAppSettings()
            {
                Console.WriteLine("[phone] open app settings");
                return true;
            }
        }
    }
}
