/*
 * Posts the reminder that NotificationServiceAndroid scheduled, once WorkManager runs this worker
 * after its delay. DoWork reads the title, body, tag, ID, type and channel name from the input
 * data and uses the type string as the channel ID. On Oreo and later it creates that channel if it
 * does not yet exist. It then shows the notification under the tag and ID.
 */
using System;
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using AndroidX.Work;
using Firebase.Messaging;
using LORVINOR.Core;

namespace LORVINOR.Android
{
    public class NotificationWorker : Worker
    {
        private WorkerParameters workParams;
        private Context context;

        /// <summary>
        /// Used by the Xamarin runtime when it wraps an existing Java instance.
        /// </summary>
        public NotificationWorker(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public NotificationWorker(Context context, WorkerParameters workerParams) : base(context, workerParams)
        {
            this.context = context;
            workParams = workerParams;
        }

        public override ListenableWorker.Result DoWork()
        {
            // An absent ID defaults to 1.
            int notificationID = workParams.InputData.GetInt(NotificationServiceAndroid.WorkerKeyNotificationID, 1);
            string notificationTag = workParams.InputData.GetString(NotificationServiceAndroid.WorkerKeyNotificationTag);
            string messageTitle = workParams.InputData.GetString(NotificationServiceAndroid.WorkerKeyTitle);
            string messageBody = workParams.InputData.GetString(NotificationServiceAndroid.WorkerKeyBody);
            string notificationType = workParams.InputData.GetString(NotificationServiceAndroid.WorkerKeyNotificationType);
            string notificationChannel = workParams.InputData.GetString(NotificationServiceAndroid.WorkerKeyChannel);
            NotificationCompat.Builder builder = new NotificationCompat.Builder(global::Android.App.Application.Context, notificationType)
                .SetContentTitle(messageTitle)
                .SetContentText(messageBody)
                .SetSmallIcon(2131231260)
                .SetPriority(NotificationCompat.PriorityHigh);
            NotificationManager notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);

            // Android requires a channel for notifications from Oreo on; the lookup means the
            // channel is created only on the first run.
            if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.O && notificationManager.GetNotificationChannel(notificationType) == null) 
            {
                NotificationChannel notificationChannelObj = new NotificationChannel(notificationType, notificationChannel, NotificationImportance.High);
                notificationChannelObj.LockscreenVisibility = NotificationVisibility.Public;
                notificationChannelObj.SetShowBadge(false);
                notificationManager.CreateNotificationChannel(notificationChannelObj);
            }

            Notification n = builder.Build();
            // Posting again with the same tag and ID replaces the notification already shown.
            notificationManager.Notify(notificationTag, notificationID, n);
            // Success is reported unconditionally, so WorkManager never retries this request.
            return Result.InvokeSuccess();
        }
    }
}
