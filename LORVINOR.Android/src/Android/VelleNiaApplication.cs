/*
 * Application class that sets up app-wide services once per process, before any activity starts.
 * OnCreate applies a calendar locale fix, initializes Sharpnado and configures the push
 * notification channel, icon and color. It then starts push handling, catching and reporting any
 * failure so startup continues. Next it registers the Salesforce service, whose registered
 * instance the Marketing Cloud setup reads. Finally it starts the Branch auto instance and
 * subscribes the app to activity lifecycle callbacks, all of which are empty.
 */
using System;
using Android.App;
using Android.OS;
using AndroidX.Core.Content;
using LORVINOR.Core;
using LORVINOR.Core.Salesforce;
using LORVINOR.Core.Services;
using LORVINOR.OSDepend.Android.Salesforce;
using LORVINOR.Utilities;
using Plugin.PushNotification;
using LORVINOR.Android.Notifications;
using LORVINOR.OSDepend.Salesforce;
using LORVINOR.OSDepend.Android;
using System.Runtime;
using Sharpnado.Presentation.Forms.Droid;

namespace LORVINOR.Android
{
    /// <summary>
    /// LargeHeap asks Android for a bigger managed heap for this process.
    /// </summary>
    [Application(LargeHeap = true)]
    public class VelleNiaApplication : Application, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// Xamarin.Android needs this handle constructor to create the application object.
        /// </summary>
        public VelleNiaApplication(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            CalendarUtilities.CalendarCrashFix(Java.Util.Locale.Default.ToString());

            SharpnadoInitializer.Initialize(true);

            // Notification channels exist only from Oreo on, so the default channel ID and name
            // are set just there.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                PushNotificationManager.DefaultNotificationChannelId = "FirebasePushNotificationChannel";
                PushNotificationManager.DefaultNotificationChannelName = "General";                
            }

            PushNotificationManager.IconResource = Resource.Drawable.ic_stat_pfblue;
            PushNotificationManager.Color = new global::Android.Graphics.Color(ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.brand_blue));

            try
            {
                PushNotificationManager.Initialize(
                    this,
                    new PushNotificationHandler(),
                    DebugInfo.IsDebugBuild,
                    true,
                    true);
            }
            catch (Exception e)
            {
                Analytics.Current.TrackException(e);
            }

            // Must run before the next line, which reads Dependencies.SalesforceService.
            Dependencies.Register<ISalesforceService, SalesforceService>(LORVINOR.OSDepend.Android.Salesforce.SalesforceService.Instance);
            MarketingCloudSdkInitializer.Initialize(this, Dependencies.SalesforceService);

            BranchIOWrapper.Instance.GetAutoInstance(this);

            RegisterActivityLifecycleCallbacks(this);
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            // Android calls OnTerminate only in emulated process environments, not on production
            // devices.
            UnregisterActivityLifecycleCallbacks(this);
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity)
        {
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
        }

        public void OnActivityStopped(Activity activity)
        {
        }
    }
}
