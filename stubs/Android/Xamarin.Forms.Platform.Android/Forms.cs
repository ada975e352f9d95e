// Stand-in for Xamarin.Forms.Forms (Android), FormsAppCompatActivity and ExportRendererAttribute of
// Xamarin.Forms.Platform.Android.dll: starting Forms on an activity and loading the app into it. No screen here:
// Init remembers the activity and LoadApplication makes the app the current one.
using System;
using Android.Content;
using Android.OS;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static bool IsInitialized { get; private set; }
		public static Context Context { get; private set; }

		public static void SetFlags (params string [] flags)
		{
			Device.SetFlags (flags);
		}

		public static void Init (Context activity, Bundle bundle)
		{
			Context = activity;
			IsInitialized = true;
		}
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : Attribute
	{
		public ExportRendererAttribute (Type handler, Type target)
		{
			Handler = handler;
			Target = target;
		}

		public Type Handler { get; }
		public Type Target { get; }
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
	{
		public static int TabLayoutResource { get; set; }
		public static int ToolbarResource { get; set; }

		protected void LoadApplication (Xamarin.Forms.Application application)
		{
			if (application == null)
				throw new ArgumentNullException (nameof (application));
			Xamarin.Forms.Application.Current = application;
		}
	}
}
