// Stands in for the phone's main (UI) thread and its message loop: one thread runs the work that
// Device.BeginInvokeOnMainThread, awaits on the main thread (its SynchronizationContext) and the host's
// commands queue, in order. Device.StartTimer timers tick when the user waits (the `wait` command).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace LORVINOR.Host
{
    public class HostMainThread : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly List<(TimeSpan Interval, Func<bool> Tick)> timers = new List<(TimeSpan, Func<bool>)>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly Thread thread;
        long lastWork;
        int running;

        public HostMainThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        /// <summary>Exceptions the app's main-thread work threw and did not catch (on a phone: a crash report).</summary>
        public List<Exception> Errors { get; } = new List<Exception>();

        public bool IsCurrent => Thread.CurrentThread == thread;

        /// <summary>Runs on the main thread after each piece of work (the host follows the pages shown).</summary>
        public Action AfterWork { get; set; }

        public override void Post(SendOrPostCallback d, object state) => BeginInvoke(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

        public override SynchronizationContext CreateCopy() => this;

        public void BeginInvoke(Action action)
        {
            Interlocked.Increment(ref running);
            try
            {
                queue.Add(action);
            }
            catch (InvalidOperationException)
            {
                // The app has quit: nothing runs any more.
                Interlocked.Decrement(ref running);
            }
        }

        /// <summary>Ends the loop once the work already queued has run.</summary>
        public void Stop() => queue.CompleteAdding();

        /// <summary>Runs the action on the main thread and waits for it (rethrowing what it throws).</summary>
        public void Invoke(Action action)
        {
            if (IsCurrent)
            {
                action();
                return;
            }
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            BeginInvoke(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            done.Task.GetAwaiter().GetResult();
        }

        public T Invoke<T>(Func<T> func)
        {
            T result = default(T);
            Invoke(() => { result = func(); });
            return result;
        }

        public void StartTimer(TimeSpan interval, Func<bool> tick)
        {
            lock (timers)
                timers.Add((interval, tick));
        }

        /// <summary>Each running timer ticks once, as if its interval had passed; one that answers false stops.</summary>
        public void TickTimers()
        {
            List<(TimeSpan Interval, Func<bool> Tick)> due;
            lock (timers)
            {
                due = new List<(TimeSpan, Func<bool>)>(timers);
                timers.Clear();
            }
            foreach (var timer in due)
            {
                BeginInvoke(() =>
                {
                    if (timer.Tick())
                        StartTimer(timer.Interval, timer.Tick);
                });
            }
        }

        /// <summary>
        /// Waits until the main thread has had nothing to do for `quiet` (the app's pending calls have come back
        /// and their work is done), or `limit` has passed.
        /// </summary>
        public void WaitUntilQuiet(TimeSpan quiet, TimeSpan limit)
        {
            var end = clock.Elapsed + limit;
            while (clock.Elapsed < end)
            {
                if (Volatile.Read(ref running) == 0 && clock.ElapsedMilliseconds - Interlocked.Read(ref lastWork) >= quiet.TotalMilliseconds)
                    return;
                Thread.Sleep(10);
            }
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var action in queue.GetConsumingEnumerable())
            {
                Run(action);
                Run(AfterWork);
                Interlocked.Exchange(ref lastWork, clock.ElapsedMilliseconds);
                Interlocked.Decrement(ref running);
            }
        }

        void Run(Action action)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception e)
            {
                lock (Errors)
                    Errors.Add(e);
                Console.Error.WriteLine("[crash] " + e);
            }
        }
    }
}
