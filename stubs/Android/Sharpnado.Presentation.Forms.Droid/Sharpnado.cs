// Stand-in for the Android part of Sharpnado.Presentation.Forms (SharpnadoInitializer, PlatformHelper, JniWeakReference)
// and Sharpnado's NotifyTask. dp are converted with the display density (1 here: no screen).
using System;
using System.Threading.Tasks;
using Android.App;

namespace Sharpnado.Presentation.Forms.Droid
{
	public static class SharpnadoInitializer
	{
		public static bool EnableInternalLogger { get; private set; }

		public static void Initialize (bool enableInternalLogger = false)
		{
			EnableInternalLogger = enableInternalLogger;
		}
	}
}

namespace Sharpnado.Presentation.Forms.RenderedViews
{
	public class PlatformHelper
	{
		public static PlatformHelper Instance { get; } = new PlatformHelper ();

		public int DpToPixels (double dp)
		{
			var density = Application.Context?.Resources?.DisplayMetrics?.Density ?? 1f;
			return (int) Math.Round (dp * density);
		}
	}
}

namespace Sharpnado.Presentation.Forms.Droid.Helpers
{
	/// <summary>A weak reference to an object with a Java peer: its target is gone once collected or disposed.</summary>
	public class JniWeakReference<T> where T : Java.Lang.Object
	{
		readonly WeakReference<T> reference;

		public JniWeakReference (T target)
		{
			reference = new WeakReference<T> (target);
		}

		public bool TryGetTarget (out T target)
		{
			return reference.TryGetTarget (out target);
		}
	}
}

namespace Sharpnado.Infrastructure.Tasks
{
	/// <summary>Runs a task and keeps its outcome; a fault is kept (and read from the task), not thrown at the caller.</summary>
	public class NotifyTask
	{
		NotifyTask (Task task)
		{
			Task = task;
			TaskCompleted = Watch (task);
		}

		public Task Task { get; }
		public Task TaskCompleted { get; }

		public static NotifyTask Create (Func<Task> asyncAction)
		{
			return new NotifyTask (asyncAction ());
		}

		static async Task Watch (Task task)
		{
			try {
				await task;
			} catch {
			}
		}
	}
}
