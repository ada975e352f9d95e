/*
 * Lets a caller start a task without awaiting it; a fault rethrows through async void.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace LORVINOR.Core.Extensions;

public static class TaskExtensions
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static async void DoNotAwait(this Task task)
    {
        await task;
    }
}
