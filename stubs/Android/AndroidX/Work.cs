// Stand-in for AndroidX.Work (WorkManager, Worker, ListenableWorker, WorkerParameters, Data, WorkRequest,
// OneTimeWorkRequest): background work the system runs later. Here a timer in this process runs the worker once its
// delay has passed (work is lost when the process ends); cancelling by tag stops work that has not run yet.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Runtime;

namespace AndroidX.Work
{
	[Register ("androidx/work/Data", DoNotGenerateAcw = true)]
	public sealed class Data : Java.Lang.Object
	{
		readonly Dictionary<string, object> values;

		Data (Dictionary<string, object> values)
		{
			this.values = values;
		}

		public int GetInt (string key, int defaultValue)
		{
			return values.TryGetValue (key, out var value) && value is int i ? i : defaultValue;
		}

		public string GetString (string key)
		{
			return values.TryGetValue (key, out var value) ? value as string : null;
		}

		public sealed class Builder : Java.Lang.Object
		{
			readonly Dictionary<string, object> values = new Dictionary<string, object> ();

			public Builder PutInt (string key, int value)
			{
				values [key] = value;
				return this;
			}

			public Builder PutString (string key, string value)
			{
				values [key] = value;
				return this;
			}

			public Data Build ()
			{
				return new Data (new Dictionary<string, object> (values));
			}
		}
	}

	[Register ("androidx/work/WorkerParameters", DoNotGenerateAcw = true)]
	public sealed class WorkerParameters : Java.Lang.Object
	{
		internal WorkerParameters (Data inputData)
		{
			InputData = inputData;
		}

		public Data InputData { get; }
	}

	[Register ("androidx/work/ListenableWorker", DoNotGenerateAcw = true)]
	public abstract class ListenableWorker : Java.Lang.Object
	{
		protected ListenableWorker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected ListenableWorker (Context appContext, WorkerParameters workerParams)
		{
		}

		[Register ("androidx/work/ListenableWorker$Result", DoNotGenerateAcw = true)]
		public abstract class Result : Java.Lang.Object
		{
			sealed class Outcome : Result
			{
			}

			public static Result InvokeSuccess ()
			{
				return new Outcome ();
			}
		}
	}

	[Register ("androidx/work/Worker", DoNotGenerateAcw = true)]
	public abstract class Worker : ListenableWorker
	{
		protected Worker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected Worker (Context context, WorkerParameters workerParams) : base (context, workerParams)
		{
		}

		public abstract Result DoWork ();
	}

	[Register ("androidx/work/WorkRequest", DoNotGenerateAcw = true)]
	public abstract class WorkRequest : Java.Lang.Object
	{
		internal Type WorkerType { get; set; }
		internal TimeSpan Delay { get; set; }
		internal Data InputData { get; set; }
		internal List<string> Tags { get; } = new List<string> ();
	}

	[Register ("androidx/work/OneTimeWorkRequest", DoNotGenerateAcw = true)]
	public sealed class OneTimeWorkRequest : WorkRequest
	{
		public sealed class Builder : Java.Lang.Object
		{
			readonly OneTimeWorkRequest request = new OneTimeWorkRequest ();

			public Builder (Type workerClass)
			{
				request.WorkerType = workerClass;
			}

			public Builder SetInitialDelay (long duration, Java.Util.Concurrent.TimeUnit timeUnit)
			{
				request.Delay = timeUnit.ToTimeSpan (duration);
				return this;
			}

			public Builder SetInputData (Data inputData)
			{
				request.InputData = inputData;
				return this;
			}

			public Builder AddTag (string tag)
			{
				request.Tags.Add (tag);
				return this;
			}

			public OneTimeWorkRequest Build ()
			{
				return request;
			}
		}
	}

	[Register ("androidx/work/WorkManager", DoNotGenerateAcw = true)]
	public class WorkManager : Java.Lang.Object
	{
		readonly Dictionary<WorkRequest, Timer> pending = new Dictionary<WorkRequest, Timer> ();

		public static WorkManager Instance { get; } = new WorkManager ();

		public void Enqueue (WorkRequest workRequest)
		{
			// The timer lives only in this process; WorkManager stores the request in its database
			// so it still runs after a restart, and treats the delay as a minimum rather than an
			// exact time.
			var timer = new Timer (_ => Run (workRequest));
			lock (pending)
				pending [workRequest] = timer;
			timer.Change (workRequest.Delay < TimeSpan.Zero ? TimeSpan.Zero : workRequest.Delay, Timeout.InfiniteTimeSpan);
		}

		public void CancelAllWorkByTag (string tag)
		{
			// Work whose DoWork has already begun keeps running; WorkManager also asks running
			// work to stop.
			lock (pending)
				foreach (var request in new List<WorkRequest> (pending.Keys))
					if (request.Tags.Contains (tag)) {
						pending [request].Dispose ();
						pending.Remove (request);
					}
		}

		void Run (WorkRequest request)
		{
			lock (pending) {
				if (!pending.Remove (request, out var timer))
					return;
				timer.Dispose ();
			}
			var worker = (Worker) Activator.CreateInstance (request.WorkerType, Android.App.Application.Context, new WorkerParameters (request.InputData));
			// The returned result is dropped; WorkManager reads it to mark the work succeeded or
			// failed, or to schedule a retry.
			worker.DoWork ();
		}
	}
}
