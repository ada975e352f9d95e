/*
 * Limits how often async functions start and passes each one a cancellation token.
 * MinimumTimeBetween delays requests that arrive too soon after the last start. OneAtATime holds
 * requests while any function runs and starts the newest when one finishes. Debounce runs only the
 * newest request, once a timer expires. In all modes, waiting requests collapse to the newest one,
 * a single lock guards the shared state, and functions are invoked outside that lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace LORVINOR.Utilities
{
	public class TaskThrottler
	{
		public enum ThrottlingMode
		{
			MinimumTimeBetween,
			OneAtATime,
			Debounce,
			// Both keep only the newest waiting request and run it once the minimum time has passed.
			KeepNewest = MinimumTimeBetween,
			LastRequested = MinimumTimeBetween
		}

		#region Properties

		private readonly ThrottlingMode throttlingMode;
		private Lock updateLock;
		private Lock executionLock;
		private Stopwatch stopWatch;
		private bool hasDeferredFunction;
		private Func<CancellationToken, Task> latestDeferredFunction;
		private int minimumMillisecondsBetweenExecutions;
		/// <summary>
		/// Keyed by delegate: the same delegate requested twice shares one entry, whose source the
		/// later start replaces and the first completion removes.
		/// </summary>
		private Dictionary<Func<CancellationToken, Task>, CancellationTokenSource> inProgressFunctions;
		private Timer debounceTimer;

		#endregion

		#region Construction

		public TaskThrottler(ThrottlingMode mode, int minimumMilliseconds = 100)
		{
			throttlingMode = mode;
			// A negative gap becomes 0, with which MinimumTimeBetween never defers.
			minimumMillisecondsBetweenExecutions = Math.Max(0, minimumMilliseconds);
			updateLock = new Lock();
			executionLock = new Lock();
			stopWatch = new Stopwatch();
			inProgressFunctions = new Dictionary<Func<CancellationToken, Task>, CancellationTokenSource>();
			debounceTimer = new Timer(ExecuteDeferredDebounceFunction, null, Timeout.Infinite, Timeout.Infinite);
		}

		#endregion

		#region Methods

		public void RequestExecution(Func<CancellationToken, Task> function, bool cancelInProgressFunctions = false)
		{
			if (function == null)
			{
				return;
			}

			CancellationTokenSource cancellationSource;

			lock (updateLock)
			{
				if (cancelInProgressFunctions)
				{
					foreach (var inProgress in inProgressFunctions.Values)
					{
						inProgress.Cancel();
					}
				}

				if (throttlingMode == ThrottlingMode.Debounce)
				{
					latestDeferredFunction = function;
					hasDeferredFunction = true;
					// Each request pushes the single firing back: with 100 ms, requests at 0, 50
					// and 120 ms give one run, of the third, at 220 ms.
					debounceTimer.Change(minimumMillisecondsBetweenExecutions, Timeout.Infinite);
					return;
				}

				// Cancelling requests bypass the wait and start at once, even while the cancelled
				// functions are still finishing.
				if (throttlingMode == ThrottlingMode.OneAtATime && inProgressFunctions.Count > 0 && !cancelInProgressFunctions)
				{
					latestDeferredFunction = function;
					hasDeferredFunction = true;
					return;
				}

				if (throttlingMode == ThrottlingMode.MinimumTimeBetween && stopWatch.IsRunning
					&& stopWatch.ElapsedMilliseconds < minimumMillisecondsBetweenExecutions)
				{
					var delayAlreadyScheduled = hasDeferredFunction;
					latestDeferredFunction = function;
					hasDeferredFunction = true;

					if (!delayAlreadyScheduled)
					{
						// E.g. with a gap of 100 ms and a last start 30 ms ago, the newest waiting
						// request is re-requested after 70 ms.
						var remaining = (int)(minimumMillisecondsBetweenExecutions - stopWatch.ElapsedMilliseconds);
						Task.Delay(remaining).ContinueWith(task =>
						{
							Func<CancellationToken, Task> deferred;
							lock (updateLock)
							{
								deferred = latestDeferredFunction;
								latestDeferredFunction = null;
								hasDeferredFunction = false;
							}

							RequestExecution(deferred, cancelInProgressFunctions);
						});
					}

					return;
				}

				// The gap is measured from the last start, not from when a function finished.
				stopWatch.Restart();
				cancellationSource = new CancellationTokenSource();
				inProgressFunctions[function] = cancellationSource;
			}

			Task execution;
			try
			{
				execution = function(cancellationSource.Token);
			}
			catch (Exception ex)
			{
				// A synchronous throw becomes a faulted task so the cleanup continuation below
				// still runs.
				execution = Task.FromException(ex);
			}

			execution.ContinueWith(arg =>
			{
				Func<CancellationToken, Task> deferred = null;
				lock (updateLock)
				{
					inProgressFunctions.Remove(function);

					if (throttlingMode == ThrottlingMode.OneAtATime && hasDeferredFunction)
					{
						deferred = latestDeferredFunction;
						latestDeferredFunction = null;
						hasDeferredFunction = false;
					}
				}

				// Null unless OneAtATime had a waiting request, and a null request returns at
				// once; the deferred run is requested without cancelling.
				RequestExecution(deferred);
			});
		}

		private void ExecuteDeferredDebounceFunction(object state)
		{
			Func<CancellationToken, Task> function;
			CancellationTokenSource cancellationSource;

			lock (updateLock)
			{
				if (!hasDeferredFunction || latestDeferredFunction == null)
				{
					return;
				}

				function = latestDeferredFunction;
				latestDeferredFunction = null;
				hasDeferredFunction = false;
				cancellationSource = new CancellationTokenSource();
				inProgressFunctions[function] = cancellationSource;
			}

			Task execution;
			try
			{
				execution = function(cancellationSource.Token);
			}
			catch (Exception ex)
			{
				execution = Task.FromException(ex);
			}

			execution.ContinueWith(arg =>
			{
				lock (updateLock)
				{
					inProgressFunctions.Remove(function);
				}
			});
		}

		#endregion
	}
}
