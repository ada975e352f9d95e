/*
 * Describes a workout-length filter either as an interval from StartTime to EndTime or, with
 * IsInterval false, as only an EndTime bound.
 */
using System;

namespace LORVINOR.Forms
{
    public class FilterTime
    {
        public bool IsInterval { get; }

        public TimeSpan StartTime { get; private set; }
        public TimeSpan EndTime { get; private set; }
        public FilterTime(TimeSpan startTime, TimeSpan endTime)
        {
            // Swaps reversed arguments so StartTime never exceeds EndTime; (10 min, 2 min) is
            // stored as 2 to 10 minutes.
            if (startTime > endTime)
            {
                StartTime = endTime;
                EndTime = startTime;
            }
            else
            {
                StartTime = startTime;
                EndTime = endTime;
            }

            IsInterval = true;
        }

        /// <summary>
        /// StartTime keeps its default of TimeSpan.Zero here.
        /// </summary>
        public FilterTime(TimeSpan endTime)
        {
            EndTime = endTime;
            IsInterval = false;
        }

    }
}
