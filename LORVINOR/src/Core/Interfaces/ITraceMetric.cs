/*
 * Named trace contract: Start begins a trace with optional string attributes, and Stop ends the
 * trace of the same name.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LORVINOR.Core.Interfaces
{
    public interface ITraceMetric
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Start(string traceName, Dictionary<string, string> attributes = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Stop(string traceName);
    }
}
