// Stand-in for the MethodTimer.Fody package: the [Time] marker. No weaver runs here, so marked methods are not timed.
using System;

namespace MethodTimer
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Class | AttributeTargets.Assembly)]
    public class TimeAttribute : Attribute
    {
    }
}
