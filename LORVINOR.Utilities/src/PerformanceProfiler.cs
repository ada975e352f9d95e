using System.Collections.Concurrent;
using System.Diagnostics;

namespace LORVINOR.Utilities
{
    /// <summary>
    /// A simple performance profiler keyed by tag.
    /// <para />
    /// Usage:
    /// Start timing with:       PerformanceProfiler.Start(tag)
    /// Log progress with:       PerformanceProfiler.Checkpoint(tag, message, true/false)
    /// </summary>
    public static class PerformanceProfiler
    {
        // Stopwatches, one per tag

        private static readonly ConcurrentDictionary<string, Stopwatch> Watches =
            new ConcurrentDictionary<string, Stopwatch>();

        /// <summary>
        /// Call this method to start or restart the timer (whichever is relevant)
        /// </summary>
        /// <param name="tag"></param>
        public static void Start(string tag)
        {
        }

        /// <summary>
        /// Checkpoint the profiler.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="checkpointName"></param>
        /// <param name="restartTimer"></param>
        public static void Checkpoint(string tag, string checkpointName = "", bool restartTimer = true)
        {
        }
    }
}
