// Stand-in for Android.Content.Context, ContextWrapper, Intent, BroadcastReceiver and ActivityFlags (Mono.Android.dll).
// No device here: a context keeps no state of the system, system services are absent (null), and starting an
// activity or a service does nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object
	{
		public const string InputMethodService = "input_method";
		public const string LocationService = "location";
		public const string NotificationService = "notification";
		public const string TelephonyService = "phone";
		public const string WindowService = "window";

		protected Context ()
		{
		}

		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public virtual Context ApplicationContext {
			// This returns the same object here; on Android it returns the single application
			// context, which for an activity is a different object.
			get { return this; }
		}

		public virtual Android.Content.Res.AssetManager Assets {
			// Null in this stub, unlike Android, which returns the app's asset manager; a call
			// such as Assets.Open on a context throws NullReferenceException.
			get { return null; }
		}

		// The app's own folder for files of a type (pictures...), here under this machine's local application data.
		public virtual Java.IO.File GetExternalFilesDir (string type)
		{
			var dir = System.IO.Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.LocalApplicationData), "LORVINOR", "files", type ?? string.Empty);
			System.IO.Directory.CreateDirectory (dir);
			return new Java.IO.File (dir);
		}

		public virtual ContentResolver ContentResolver {
			get { return null; }
		}

		public virtual string PackageName {
			get { return null; }
		}

		public virtual Android.Content.PM.PackageManager PackageManager {
			get { return null; }
		}

		public virtual Android.Content.Res.Resources Resources {
			get { return null; }
		}

		public virtual Java.Lang.Object GetSystemService (string name)
		{
			return null;
		}

		public virtual void StartActivity (Intent intent)
		{
		}

		public virtual ComponentName StartService (Intent service)
		{
			return null;
		}
	}

	[Register ("android/content/ContextWrapper", DoNotGenerateAcw = true)]
	public class ContextWrapper : Context
	{
		public ContextWrapper ()
		{
		}

		protected ContextWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	[Register ("android/content/ContentResolver", DoNotGenerateAcw = true)]
	public abstract class ContentResolver : Java.Lang.Object
	{
		public System.IO.Stream OpenInputStream (Android.Net.Uri uri)
		{
			return null;
		}
	}

	[Register ("android/content/ComponentName", DoNotGenerateAcw = true)]
	public sealed class ComponentName : Java.Lang.Object
	{
	}

	[Flags]
	public enum ActivityFlags
	{
		NewTask = 268435456,
		SingleTop = 536870912,
		ClearTop = 67108864,
	}

	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public class Intent : Java.Lang.Object
	{
		public const string ActionGetContent = "android.intent.action.GET_CONTENT";
		public const string ActionView = "android.intent.action.VIEW";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryDefault = "android.intent.category.DEFAULT";

		public Intent ()
		{
		}

		public Intent (string action)
		{
			Action = action;
		}

		/// <summary>
		/// Both arguments are dropped, so the intent names no target class.
		/// </summary>
		public Intent (Context packageContext, Type type)
		{
		}

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string DataString => Data?.ToString ();
		public ActivityFlags Flags { get; private set; }
		public Android.OS.Bundle Extras { get; private set; }

		public static Intent CreateChooser (Intent target, string title)
		{
			// The target and title are ignored and an empty intent comes back; on Android the
			// chooser carries the target and the title.
			return new Intent ();
		}

		public bool HasExtra (string name)
		{
			return Extras != null && Extras.ContainsKey (name);
		}

		public string GetStringExtra (string name)
		{
			return Extras?.GetString (name);
		}

		public Intent PutExtra (string name, string value)
		{
			(Extras ??= new Android.OS.Bundle ()).PutString (name, value);
			return this;
		}

		public Intent PutExtra (string name, Android.OS.IParcelable value)
		{
			(Extras ??= new Android.OS.Bundle ()).PutParcelable (name, value);
			return this;
		}

		public Intent PutExtra (string name, bool value)
		{
			(Extras ??= new Android.OS.Bundle ()).PutBoolean (name, value);
			return this;
		}

		public Intent PutExtras (Android.OS.Bundle extras)
		{
			(Extras ??= new Android.OS.Bundle ()).PutAll (extras);
			return this;
		}

		public Intent SetType (string type)
		{
			Type = type;
			return this;
		}

		public Intent SetAction (string action)
		{
			Action = action;
			return this;
		}

		public string Type { get; private set; }

		public Intent SetFlags (ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public ComponentName ResolveActivity (Android.Content.PM.PackageManager pm)
		{
			// Always null here, which on Android means that no installed app can handle the
			// intent.
			return null;
		}
	}

	[Register ("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive (Context context, Intent intent);
	}
}
