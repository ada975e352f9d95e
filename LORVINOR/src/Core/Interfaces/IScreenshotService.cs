/*
 * Exposes a single event, ScreenshotTaken, raised with plain EventArgs.
 */
using System;

namespace LORVINOR.Core.Interfaces
{
    public interface IScreenshotService
    {
        event EventHandler ScreenshotTaken;
    }
}
