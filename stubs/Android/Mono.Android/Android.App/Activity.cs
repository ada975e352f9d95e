// Stand-in for Android.App.Activity, Application, Service, IntentService, Dialog and Result (Mono.Android.dll).
// No device here: the lifecycle methods do nothing, there is no window, and starting other activities does nothing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	public enum Result
	{
		Canceled = 0,
		Ok = -1,
	}

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : Android.Views.ContextThemeWrapper
	{
		public Intent Intent { get; set; }
		public Application Application { get; internal set; }
		public Android.Views.Window Window { get; } = new Android.Views.Window ();
		public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }
		public bool IsFinishing { get; private set; }

		public T FindViewById<T> (int id) where T : Android.Views.View
		{
			// Always null in this stub, as there is no layout to search; on Android this returns
			// the view with that id from the content view.
			return null;
		}

		public virtual void StartActivityForResult (Intent intent, int requestCode)
		{
		}

		public virtual void Finish ()
		{
			// Only the flag is set here; on Android the activity is also closed.
			IsFinishing = true;
		}

		protected virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		public virtual void OnCreate (Bundle savedInstanceState, PersistableBundle persistentState)
		{
		}

		protected virtual void OnStart ()
		{
		}

		protected virtual void OnResume ()
		{
		}

		protected virtual void OnStop ()
		{
		}

		protected virtual void OnNewIntent (Intent intent)
		{
		}

		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
		}

		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Android.Content.PM.Permission [] grantResults)
		{
		}
	}

	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : ContextWrapper
	{
		static Context context;

		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
			context = this;
		}

		public static Context Context {
			// Null until an Application subclass is constructed, because only that constructor
			// sets it; on Android this always gives the application context.
			get { return context; }
		}

		readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks> ();

		public virtual void OnCreate ()
		{
		}

		public virtual void OnTerminate ()
		{
		}

		public void RegisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback)
		{
			callbacks.Add (callback);
		}

		public void UnregisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback)
		{
			callbacks.Remove (callback);
		}

		[Register ("android/app/Application$ActivityLifecycleCallbacks", "", "Android.App.Application/IActivityLifecycleCallbacksInvoker")]
		public interface IActivityLifecycleCallbacks : IJavaObject
		{
			void OnActivityCreated (Activity activity, Bundle savedInstanceState);
			void OnActivityDestroyed (Activity activity);
			void OnActivityPaused (Activity activity);
			void OnActivityResumed (Activity activity);
			void OnActivitySaveInstanceState (Activity activity, Bundle outState);
			void OnActivityStarted (Activity activity);
			void OnActivityStopped (Activity activity);
		}
	}

	[Register ("android/app/Service", DoNotGenerateAcw = true)]
	public abstract class Service : ContextWrapper
	{
	}

	[Register ("android/app/IntentService", DoNotGenerateAcw = true)]
	public abstract class IntentService : Service
	{
		protected abstract void OnHandleIntent (Intent intent);
	}

	[Register ("android/app/Dialog", DoNotGenerateAcw = true)]
	public class Dialog : Java.Lang.Object
	{
		public Dialog (Context context)
		{
		}

		public Android.Views.Window Window { get; } = new Android.Views.Window ();
		public Android.Views.View ContentView { get; private set; }
		public bool Cancelable { get; private set; } = true;

		public bool RequestWindowFeature (int featureId)
		{
			return true;
		}

		public void SetCancelable (bool flag)
		{
			Cancelable = flag;
		}

		public void SetContentView (Android.Views.View view)
		{
			ContentView = view;
		}

		public virtual void Show ()
		{
		}

		public virtual void Dismiss ()
		{
		}
	}
}
