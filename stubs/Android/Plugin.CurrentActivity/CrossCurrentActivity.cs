// Stand-in for Plugin.CurrentActivity (Android): the activity the app runs in, as MainActivity hands it over with
// Init, and the application context. There is one activity here, so its state changes are reported by nobody.
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Plugin.CurrentActivity
{
	public enum ActivityEvent
	{
		Created,
		Paused,
	}

	public class ActivityEventArgs : EventArgs
	{
		public ActivityEventArgs (Activity activity, ActivityEvent ev)
		{
			Activity = activity;
			Event = ev;
		}

		public Activity Activity { get; }
		public ActivityEvent Event { get; }
	}

	public interface ICurrentActivity
	{
		Activity Activity { get; set; }
		Context AppContext { get; }
		event EventHandler<ActivityEventArgs> ActivityStateChanged;
		void Init (Activity activity, Bundle bundle);
	}

	public static class CrossCurrentActivity
	{
		sealed class CurrentActivityImplementation : ICurrentActivity
		{
			public Activity Activity { get; set; }

			public Context AppContext {
				get { return Activity?.Application ?? Application.Context ?? Activity; }
			}

			public event EventHandler<ActivityEventArgs> ActivityStateChanged;

			public void Init (Activity activity, Bundle bundle)
			{
				Activity = activity;
				ActivityStateChanged?.Invoke (this, new ActivityEventArgs (activity, ActivityEvent.Created));
			}
		}

		public static ICurrentActivity Current { get; } = new CurrentActivityImplementation ();
	}
}
