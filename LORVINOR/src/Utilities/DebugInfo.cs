namespace LORVINOR.Utilities
{
    // Just use it like this:
    // if (DebugInfo.IsDebugBuild) {
    //     // Stuff to do only if we're running in debug mode.
    // }
    // else {
    //     // Stuff to do only if we're running in release mode.
    // }
    public static class DebugInfo
    {
        public static bool IsDebugBuild
        {
            get
            {
#if DEBUG
                return true;
#else
                return false;
#endif
            }
        }
    }
}
