/*
 * Controls how often asynchronous work, passed as functions taking a CancellationToken, gets
 * started, in one of three modes chosen at construction. MinimumTimeBetween runs a request at once
 * if the interval has passed since the last start; otherwise it keeps only the newest request and
 * runs it when the interval ends. OneAtATime runs a request only when nothing tracked is in
 * progress; otherwise it keeps the newest one to run when the current run finishes. Debounce keeps
 * the newest request and re-arms a one-shot timer on each call. updateLock serialises requests and
 * executionLock guards the in-progress map; whenever both are held, updateLock is taken first.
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
        }

        private ThrottlingMode throttlingMode;
        /// <summary>
        /// In MinimumTimeBetween, time since the last start; in Debounce, time since the last
        /// request or timer firing. It is not running until first restarted.
        /// </summary>
        private Stopwatch stopWatch;
        /// <summary>
        /// One pending-request slot shared by all modes: a newer request overwrites an older one,
        /// which then never runs.
        /// </summary>
        private bool hasDeferredFunction;
        private Func<CancellationToken, Task> latestDeferredFunction;
        private readonly object updateLock = new object();
        private readonly object executionLock = new object();
        private int minimumMillisecondsBetweenExecutions;
        /// <summary>
        /// Keyed by the delegate itself; a repeat run of the same delegate replaces its entry,
        /// and only the run that owns the entry removes it.
        /// </summary>
        private readonly Dictionary<Func<CancellationToken, Task>, CancellationTokenSource> inProgressFunctions = new Dictionary<Func<CancellationToken, Task>, CancellationTokenSource>();
        /// <summary>
        /// One-shot timer created disarmed (infinite due time and period); only Debounce mode arms
        /// it.
        /// </summary>
        private Timer debounceTimer;

        public TaskThrottler(ThrottlingMode mode, int minimumMilliseconds = 100)
        {
            this.throttlingMode = mode;
            this.minimumMillisecondsBetweenExecutions = minimumMilliseconds;
            this.stopWatch = new Stopwatch();
            this.debounceTimer = new Timer(this.ExecuteDeferredDebounceFunction, null, Timeout.Infinite, Timeout.Infinite);
        }

        public void RequestExecution(Func<CancellationToken, Task> function, bool cancelInProgressFunctions = false)
        {
            lock (this.updateLock)
            {
                if (this.throttlingMode == ThrottlingMode.MinimumTimeBetween)
                {
                    var elapsed = this.stopWatch.ElapsedMilliseconds;
                    // The IsRunning test lets the very first request through, since the stopwatch
                    // starts only on the first execution.
                    if (elapsed >= this.minimumMillisecondsBetweenExecutions || !this.stopWatch.IsRunning)
                    {
                        // Already passed minimum; can execute
                        this.ExecuteFunctionWithMinimumTimeThrottling(function, cancelInProgressFunctions);
                    }
                    else
                    {
                        // Last execution was too soon; defer; do not allow more than one deferred function
                        this.latestDeferredFunction = function;
                        // Only the first deferral schedules a delay; later ones just replace
                        // latestDeferredFunction, so only the newest request runs. Example: with a
                        // 100 ms minimum and a start 40 ms ago, the delay is 60 ms.
                        if (!this.hasDeferredFunction)
                        {
                            this.hasDeferredFunction = true;
                            Task.Delay((int)(this.minimumMillisecondsBetweenExecutions - elapsed)).ContinueWith(task =>
                            {
                                // Re-taken because this continuation runs on another thread after
                                // RequestExecution has returned; the cancel flag used is the one
                                // captured by the request that scheduled the delay.
                                lock (this.updateLock)
                                {
                                    this.hasDeferredFunction = false;
                                    this.ExecuteFunctionWithMinimumTimeThrottling(this.latestDeferredFunction, cancelInProgressFunctions);
                                }
                            });
                        }
                    }
                }
                else if (this.throttlingMode == ThrottlingMode.OneAtATime)
                {
                    bool canExecute;
                    lock (this.executionLock)
                    {
                        // Runs only when the map is empty; ExecuteFunctionOneAtATime adds the new
                        // entry before this lock is released, so a concurrent request sees it.
                        canExecute = this.inProgressFunctions.Count == 0;
                        if (canExecute)
                        {
                            // No functions are still running; can execute
                            this.ExecuteFunctionOneAtATime(function);
                        }
                        else
                        {
                            // Another function is still running; defer; overwrite any deferred function
                            this.latestDeferredFunction = function;
                            this.hasDeferredFunction = true;
                        }
                    }
                }
                else
                {
                    // Debounce mode
                    var elapsed = this.stopWatch.ElapsedMilliseconds;
                    // Example with a 100 ms interval: the first request sees 0 ms elapsed and
                    // waits 100 ms; a request 30 ms after the previous one re-arms the timer for
                    // 70 ms; one 150 ms later gives a negative remainder, clamped so the timer
                    // fires at once.
                    this.latestDeferredFunction = function;
                    this.hasDeferredFunction = true;
                    this.stopWatch.Restart();
                    var remainingDelay = this.minimumMillisecondsBetweenExecutions - elapsed;
                    this.debounceTimer.Change(remainingDelay < 0 ? 0 : remainingDelay, Timeout.Infinite);
                }
            }
        }

        private Task ExecuteFunctionOneAtATime(Func<CancellationToken, Task> function)
        {
            lock (this.executionLock)
            {
                var tokenSource = new CancellationTokenSource();
                // In this mode the map is empty here, because the method is reached only after the
                // emptiness check or right after the finished run is removed.
                this.inProgressFunctions.Add(function, tokenSource);
                // ContinueWith runs whether the function succeeds, faults or is cancelled, so the
                // entry is always removed and the returned task completes only after that cleanup.
                return function.Invoke(tokenSource.Token).ContinueWith(arg =>
                {
                    lock (this.executionLock)
                    {
                        this.inProgressFunctions.Remove(function);
                        // Chains the newest deferred request as soon as the current one finishes;
                        // the nested call re-enters executionLock on the same thread.
                        if (this.hasDeferredFunction)
                        {
                            // Execute the latest deferred function
                            this.ExecuteFunctionOneAtATime(this.latestDeferredFunction);
                            this.hasDeferredFunction = false;
                        }
                    }
                });
            }
        }

        private Task ExecuteFunctionWithMinimumTimeThrottling(Func<CancellationToken, Task> function, bool cancelInProgressFunctions)
        {
            lock (this.executionLock)
            {
                // Cancelling only signals the tokens; earlier runs keep their map entries until
                // their own continuations remove them.
                if (cancelInProgressFunctions)
                {
                    // Cancel any outstanding function executions
                    foreach (var f in this.inProgressFunctions.Keys)
                    {
                        this.inProgressFunctions[f].Cancel();
                    }
                }

                var tokenSource = new CancellationTokenSource();
                // The indexer is used rather than Add, so repeating a delegate that is still
                // running replaces its entry instead of throwing.
                this.inProgressFunctions[function] = tokenSource;
                var task = function.Invoke(tokenSource.Token).ContinueWith(arg =>
                {
                    lock (this.executionLock)
                    {
                        // Remove from in progress list
                        CancellationTokenSource current;
                        // The entry is removed only if it still holds this run's token source,
                        // because a later run of the same delegate may have replaced it.
                        if (this.inProgressFunctions.TryGetValue(function, out current) && current == tokenSource)
                        {
                            this.inProgressFunctions.Remove(function);
                        }
                    }
                });

                // Reset stopwatch because now the timer starts after the execution completes
                this.stopWatch.Restart();
                return task;
            }
        }

        /// <summary>
        /// Debounce timer callback, run on a thread-pool thread. It restarts the stopwatch so the
        /// next request measures from this firing. It then starts the newest request without
        /// awaiting it or recording it in inProgressFunctions.
        /// </summary>
        private void ExecuteDeferredDebounceFunction(object state)
        {
            lock (this.executionLock)
            {
                var cancellationTokenSource = new CancellationTokenSource();
                this.stopWatch.Restart();
                if (this.hasDeferredFunction)
                {
                    this.latestDeferredFunction.Invoke(cancellationTokenSource.Token);
                    this.hasDeferredFunction = false;
                }
            }
        }
    }
}
