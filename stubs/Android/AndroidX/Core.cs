// Stand-in for AndroidX.Core (ContextCompat, FileProvider, NotificationManagerCompat, NotificationCompat,
// TextViewCompat) and AndroidX.Browser.CustomTabs (CustomTabsActivityManager, CustomTabsSession, CustomTabsIntent).
// No device here: there are no packaged colours or drawables (0 and null), notifications are enabled and go to the
// notification manager, and a custom tab opens its URL as a plain VIEW intent.
using System;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace AndroidX.Core.Content
{
	public class ContextCompat : Java.Lang.Object
	{
		public static int GetColor (Context context, int id)
		{
			// Always 0, whatever the id; AndroidX returns the colour and throws
			// Resources.NotFoundException for an unknown id.
			return 0;
		}

		public static Android.Graphics.Drawables.Drawable GetDrawable (Context context, int id)
		{
			return null;
		}
	}

	[Register ("androidx/core/content/FileProvider", DoNotGenerateAcw = true)]
	public class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile (Context context, string authority, Java.IO.File file)
		{
			// Puts the whole escaped file path after the authority; AndroidX FileProvider maps the
			// file through the paths configured for that authority and throws
			// IllegalArgumentException for a file outside them.
			return Android.Net.Uri.Parse ("content://" + authority + "/" + Uri.EscapeDataString (file.Path));
		}
	}
}

namespace AndroidX.Core.App
{
	public class NotificationManagerCompat : Java.Lang.Object
	{
		public static NotificationManagerCompat From (Context context)
		{
			return new NotificationManagerCompat ();
		}

		public bool AreNotificationsEnabled ()
		{
			// Always true; the AndroidX method reports whether the user has turned off this app's
			// notifications.
			return true;
		}
	}

	public class NotificationCompat : Java.Lang.Object
	{
		public const int PriorityHigh = 1;

		public class Builder : Java.Lang.Object
		{
			readonly Notification notification = new Notification ();

			public Builder (Context context, string channelId)
			{
			}

			public Builder SetContentTitle (string title)
			{
				notification.Title = title;
				return this;
			}

			public Builder SetContentText (string text)
			{
				notification.Text = text;
				return this;
			}

			public Builder SetSmallIcon (int icon)
			{
				return this;
			}

			public Builder SetPriority (int pri)
			{
				return this;
			}

			public Builder SetNumber (int number)
			{
				notification.Number = number;
				return this;
			}

			public Notification Build ()
			{
				return notification;
			}
		}
	}
}

namespace AndroidX.Core.Widget
{
	public class TextViewCompat : Java.Lang.Object
	{
		public static void SetAutoSizeTextTypeUniformWithConfiguration (Android.Widget.TextView textView, int autoSizeMinTextSize, int autoSizeMaxTextSize, int autoSizeStepGranularity, int unit)
		{
			textView?.SetAutoSizeTextTypeUniformWithConfiguration (autoSizeMinTextSize, autoSizeMaxTextSize, autoSizeStepGranularity, unit);
		}
	}
}

namespace AndroidX.Browser.CustomTabs
{
	[Register ("androidx/browser/customtabs/CustomTabsSession", DoNotGenerateAcw = true)]
	public sealed class CustomTabsSession : Java.Lang.Object
	{
	}

	public class CustomTabsActivityManager
	{
		public CustomTabsActivityManager (Activity parentActivity)
		{
			ParentActivity = parentActivity;
		}

		public Activity ParentActivity { get; }
		public CustomTabsSession Session { get; } = new CustomTabsSession ();
	}

	[Register ("androidx/browser/customtabs/CustomTabsIntent", DoNotGenerateAcw = true)]
	public sealed class CustomTabsIntent : Java.Lang.Object
	{
		CustomTabsIntent ()
		{
		}

		public Intent Intent { get; } = new Intent (Intent.ActionView);

		public void LaunchUrl (Context context, Android.Net.Uri url)
		{
			Intent.Data = url;
			context.StartActivity (Intent);
		}

		public sealed class Builder : Java.Lang.Object
		{
			public Builder (CustomTabsSession session)
			{
			}

			public Builder SetToolbarColor (int color)
			{
				return this;
			}

			public Builder SetShowTitle (bool showTitle)
			{
				return this;
			}

			public Builder EnableUrlBarHiding ()
			{
				return this;
			}

			public CustomTabsIntent Build ()
			{
				return new CustomTabsIntent ();
			}
		}
	}
}
