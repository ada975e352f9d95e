// Stand-in for the Xamarin.Essentials package (permissions): each permission's status as the phone's user
// left it; a request shows on the console and is granted, as a user tapping Allow would.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Granted
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message)
            : base(message)
        {
        }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public class FeatureNotEnabledException : InvalidOperationException
    {
    }

    public static class Permissions
    {
        /// <summary>
        /// Statuses live only in this process's memory, so every permission is back to Unknown at
        /// each start. On a phone, the operating system keeps what the user chose across launches.
        /// </summary>
        private static readonly Dictionary<Type, PermissionStatus> statuses = new Dictionary<Type, PermissionStatus>();

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
        {
            return new TPermission().CheckStatusAsync();
        }

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            return new TPermission().RequestAsync();
        }

        public abstract class BasePermission
        {
            public virtual Task<PermissionStatus> CheckStatusAsync()
            {
                lock (statuses)
                {
                    return Task.FromResult(statuses.TryGetValue(GetType(), out var status) ? status : PermissionStatus.Unknown);
                }
            }

            public virtual Task<PermissionStatus> RequestAsync()
            {
                Console.WriteLine($"[phone] permission request: {GetType().Name} -> allowed");
                lock (statuses)
                {
                    statuses[GetType()] = PermissionStatus.Granted;
                }
                return Task.FromResult(PermissionStatus.Granted);
            }
        }

        public class BasePlatformPermission : BasePermission
        {
        }

        public class Camera : BasePlatformPermission
        {
        }

        public class Photos : BasePlatformPermission
        {
        }

        public class LocationWhenInUse : BasePlatformPermission
        {
        }
    }
}
