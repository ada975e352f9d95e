/*
 * Sends phone-dial, web-link and map-direction requests to the platform. On iOS, dialing goes
 * through a platform service that is looked up from DependencyService in the constructor; on other
 * platforms it goes through the injected essentials service. Map requests build a coordinate
 * string and then reuse the browser path. Exceptions raised while dialing or opening a Uri are
 * passed to Current.TrackException and are not rethrown.
 */
using System;
using System.Globalization;
using Xamarin.Essentials;
using Xamarin.Forms;
using static LORVINOR.Core.Analytics;
using LORVINOR.Core.Essentials;

namespace LORVINOR.Forms
{
    public class DeviceService : LORVINOR.Core.IDeviceService
    {
        private readonly IDialogService _dialogService;
        private readonly LORVINOR.Core.IEssentialsService _essentialsService;
        private readonly IPma3438WorkaroundPlatformService _phoneDialerPlatformService;

        public DeviceService(
            IDialogService dialogService,
            LORVINOR.Core.IEssentialsService essentialsService)
        {
            _dialogService = dialogService;
            _essentialsService = essentialsService;
            _phoneDialerPlatformService = DependencyService.Get<IPma3438WorkaroundPlatformService>();
        }

        public void MakeCall(string phoneNumber)
        {
            try
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    _phoneDialerPlatformService.OpenPhoneDialer(phoneNumber);
                }
                else
                {
                    _essentialsService.OpenPhoneDialer(phoneNumber);
                }
            }
            catch (Exception e)
            {
                Current.TrackException(e);
            }
        }

        public void OpenWithDefaultBrowser(string url)
        {
            // The Uri is built before the try block of the other overload runs, so a malformed
            // string throws to the caller instead of being tracked.
            OpenWithDefaultBrowser(new Uri(url));
        }

        public void OpenWithDefaultBrowser(Uri url)
        {
            try
            {
                _essentialsService.TryOpenUrl(url);
            }
            catch (Exception e)
            {
                Current.TrackException(e);
            }
        }
        public void OpenMaps(double latitude, double longitude)
        {
            // InvariantCulture keeps a decimal point in every locale, so 51.5 and -0.12 give
            // "51.5,-0.12"; a comma-decimal culture would produce "51,5,-0,12" instead.
            string msg = latitude.ToString(CultureInfo.InvariantCulture) + "," + longitude.ToString(CultureInfo.InvariantCulture);
            // Platforms other than iOS and Android match no case, so nothing is opened.
            switch(Device.RuntimePlatform)
            {
                case Device.iOS:
                    OpenWithDefaultBrowser("http://maps.apple.com/maps?daddr=" + msg);
                    break;
                case Device.Android:
                    OpenWithDefaultBrowser("http://maps.google.com/?daddr=" + msg);
                    break;
            }
        }
    }
}
