/*
 * Keeps a thread-safe map from a tag string to a Stopwatch; the start, checkpoint and stop calls
 * use that tag to name the timing they belong to.
 */
using System.Collections.Concurrent;
using System.Diagnostics;

namespace LORVINOR.Utilities
{
    public static class PerformanceProfiler
    {
        private static readonly ConcurrentDictionary<string, Stopwatch> Watches = new ConcurrentDictionary<string, Stopwatch>();

        public static void Start(string tag)
        {

        }

        public static void Checkpoint(string tag, string checkpointName = "", bool restartTimer = true)
        {

        }

        public static void Stop(string tag)
        {

        }
    }
}
