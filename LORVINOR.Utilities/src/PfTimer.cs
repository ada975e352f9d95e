/*
 * Repeats a callback every given number of minutes on the Xamarin.Forms device timer until it is
 * stopped. Start, Stop and each tick share one lock and the isRunning and isStopping flags. Stop
 * only clears isRunning, and the pending device timer ends itself at its next tick by returning
 * false. A Start before that tick revives the pending timer instead of scheduling a second one.
 */
using System;
using Xamarin.Forms;

namespace LORVINOR.Utilities
{
    public class PfTimer
    {
        private readonly double intervalInMinutes;
        private readonly Action onTimerFired;
        private bool isRunning;
        private bool isStopping;
        private readonly object lockObj = new object();

        public PfTimer(double intervalInMinutes, Action onTimerFired)
        {
            this.intervalInMinutes = intervalInMinutes;
            this.onTimerFired = onTimerFired;
        }

        public void Start()
        {
            lock (lockObj)
            {
                if (isRunning)
                    return;
                this.isRunning = true;

                // Stop ran but the old timer has not yet ticked, so clearing isStopping lets that
                // timer carry on.
                if (this.isStopping)
                {
                    // The previous timer has not fired its final invocation yet;
                    // keep it running instead of starting a second one
                    this.isStopping = false;
                    return;
                }

                Device.StartTimer(TimeSpan.FromMinutes(intervalInMinutes), OnTimerFired);
            }
        }

        private bool OnTimerFired()
        {
            lock (lockObj)
            {
                // Stop ran since the last tick: clearing isStopping lets the next Start schedule a
                // fresh timer, and false ends this one.
                if (!this.isRunning)
                {
                    this.isStopping = false;
                    return false;
                }

                onTimerFired?.Invoke();

                // True keeps the device timer repeating; false ends it.
                return this.isRunning;
            }
        }

        public void Stop()
        {
            lock (lockObj)
            {
                this.isRunning = false;
                this.isStopping = true;
            }
        }
    }
}
