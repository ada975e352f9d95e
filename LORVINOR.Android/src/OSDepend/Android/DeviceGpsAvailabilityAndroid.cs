/*
 * Reports whether the GPS location provider is on. On request, it also asks the user whether to
 * open the system location settings. The dialog is posted to the main thread, and its outcome is
 * not returned to the caller. Failures while showing the dialog or starting the settings screen
 * are reported by an alert, analytics and the log, and are not rethrown.
 */
using System;
using Acr.UserDialogs;
using Android.Content;
using Android.Locations;
using LORVINOR.Core;
using LORVINOR.Utilities;
using Xamarin.Forms;

namespace LORVINOR.OSDepend.Android
{
    public class DeviceGPSAvailabilityAndroid : IDeviceGPSAvailability
    {
        public void DeviceLocationSettings()
        {
            var context = global::Android.App.Application.Context;
            
            // DeviceLocationSettings returns as soon as this is queued, before the user answers.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await ShowDeviceLocationSettingsPopup(context);
            });
        }

        public bool IsGPSEnabled()
        {
            var context = global::Android.App.Application.Context;
            var locationManager = (LocationManager)context.GetSystemService(global::Android.Content.Context.LocationService);
            // Only the GPS provider is checked, so network-only location counts as off.
            return locationManager.IsProviderEnabled(LocationManager.GpsProvider);
        }

       

        public async System.Threading.Tasks.Task ShowDeviceLocationSettingsPopup(global::Android.Content.Context context)
        {
            try
            {
                if (await UserDialogs.Instance.ConfirmAsync("You need to turn on your device's location service in order to use your current location.", "Location Services", "Location Settings", "Cancel"))
                {
                    var intent = new Intent(global::Android.Provider.Settings.ActionLocationSourceSettings);
                    // The application context is not an activity, so starting an activity from it
                    // needs the NewTask flag.
                    intent.AddFlags(ActivityFlags.NewTask);
                    context.StartActivity(intent);

                }
            }

            catch (Exception ex)
            {
                // The user gets a generic alert, and the exception itself goes only to analytics
                // and the log.
                await UserDialogs.Instance.AlertAsync("There was an issue retrieving your current location.");

                Analytics.Current.TrackException(ex);
                Logger.Current.Error(ex, "Unable to access location settings.");



            }
        }
    }
}
