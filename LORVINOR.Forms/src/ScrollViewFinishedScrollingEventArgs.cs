/*
 * Event data that carries the integer X/Y position where scrolling ended, read-only after
 * construction.
 */
using System;

namespace LORVINOR.Forms
{
    public class ScrollViewFinishedScrollingEventArgs : EventArgs
    {
        public ScrollViewFinishedScrollingEventArgs(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
    }
}
