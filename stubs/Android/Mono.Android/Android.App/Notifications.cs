// Stand-in for Android.App PendingIntent, AlarmManager, NotificationManager, NotificationChannel and Notification
// (Mono.Android.dll). No system here: alarms never fire, and the notification manager keeps the channels and the
// notifications posted to it (shown nowhere) until they are cancelled.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Flags]
	public enum PendingIntentFlags
	{
		UpdateCurrent = 134217728,
		Immutable = 67108864,
	}

	public enum AlarmType
	{
		RtcWakeup = 0,
		ElapsedRealtimeWakeup = 2,
	}

	public enum NotificationImportance
	{
		Default = 3,
		High = 4,
	}

	public enum NotificationVisibility
	{
		Secret = -1,
		Private = 0,
		Public = 1,
	}

	[Register ("android/app/PendingIntent", DoNotGenerateAcw = true)]
	public sealed class PendingIntent : Java.Lang.Object
	{
		PendingIntent (Intent intent)
		{
			Intent = intent;
		}

		internal Intent Intent { get; }

		public static PendingIntent GetBroadcast (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			// The request code and flags are ignored, and each call makes a new object; on Android
			// an equal intent with the same request code returns the existing pending intent,
			// which UpdateCurrent refreshes with the new extras.
			return new PendingIntent (intent);
		}

		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			return new PendingIntent (intent);
		}
	}

	[Register ("android/app/AlarmManager", DoNotGenerateAcw = true)]
	public class AlarmManager : Java.Lang.Object
	{
		public static AlarmManager FromContext (Context context)
		{
			return new AlarmManager ();
		}

		public void SetRepeating (AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
		{
		}

		public void Cancel (PendingIntent operation)
		{
		}
	}

	[Register ("android/app/Notification", DoNotGenerateAcw = true)]
	public class Notification : Java.Lang.Object
	{
		public string Title { get; set; }
		public string Text { get; set; }
		public int Number { get; set; }
	}

	[Register ("android/app/NotificationChannel", DoNotGenerateAcw = true)]
	public sealed class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel (string id, string name, NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public string Id { get; }
		public string Name { get; }
		public NotificationImportance Importance { get; }
		public NotificationVisibility LockscreenVisibility { get; set; }
		public bool ShowBadge { get; private set; } = true;

		public void SetShowBadge (bool showBadge)
		{
			ShowBadge = showBadge;
		}
	}

	[Register ("android/app/NotificationManager", DoNotGenerateAcw = true)]
	public class NotificationManager : Java.Lang.Object
	{
		static readonly NotificationManager instance = new NotificationManager ();
		readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel> ();
		readonly Dictionary<(string, int), Notification> posted = new Dictionary<(string, int), Notification> ();

		public static NotificationManager FromContext (Context context)
		{
			// The context is ignored, so every caller gets the same manager and shares its
			// channels and posted notifications.
			return instance;
		}

		internal static NotificationManager Instance {
			get { return instance; }
		}

		public NotificationChannel GetNotificationChannel (string channelId)
		{
			lock (channels)
				return channels.TryGetValue (channelId, out var channel) ? channel : null;
		}

		public void CreateNotificationChannel (NotificationChannel channel)
		{
			lock (channels)
				channels [channel.Id] = channel;
		}

		public void Notify (string tag, int id, Notification notification)
		{
			lock (posted)
				posted [(tag ?? string.Empty, id)] = notification;
		}

		public void Cancel (string tag, int id)
		{
			lock (posted)
				posted.Remove ((tag ?? string.Empty, id));
		}
	}
}
