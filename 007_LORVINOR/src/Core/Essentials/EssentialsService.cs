using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LORVINOR.Core.Essentials
{
    public class EssentialsService:IEssentialsService
    {

        #region IEssentialsService Methods

        /// <summary>
        /// Read from the platform app info on each access.
        /// </summary>
        public string AppVersionString => AppInfo.VersionString;

        public NetworkAccess NetworkAccess => Connectivity.NetworkAccess;

        public void OpenPhoneDialer (string phoneNumber)
        {
            PhoneDialer.Open(phoneNumber);
        }

        /// <summary>
        /// Completes with false when no app on the device can open the url.
        /// </summary>
        public Task<bool> TryOpenUrl (Uri url)
        {
            return Launcher.TryOpenAsync(url);
        }

        #endregion

    }
}
