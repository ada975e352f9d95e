/*
 * Event data that carries a target X/Y position and a requested duration, all fixed at
 * construction and read-only afterwards.
 */
using System;

namespace LORVINOR.Forms
{
    public class ScrollFastEventArgs : EventArgs
    {
        public ScrollFastEventArgs(double x, double y, int durationRequested)
        {
            X = x;
            Y = y;
            DurationRequested = durationRequested;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public int DurationRequested { get; private set; }
    }
}
