using System;
using System.Runtime.CompilerServices;

namespace LORVINOR.Utilities
{
    /// <summary>
    /// This class represents a strategy for asserting
    /// </summary>
    public static class PFAssert
    {
        /// <summary>
        /// Assertion failed tracking object.
        /// <remarks>
        /// When assertions fail, this object tracks assertion failures.
        /// This object is injectable in the app. By default, it runs the analytics
        /// tracking if the tracker is nonnull and assertion tracking is set to
        /// `trackFailureInAnalytics`. 
        /// </remarks>
        /// </summary>
        public static IAssertionFailureTracker Tracker { get; set; }

        /// <summary>
        /// Make a boolean assertion
        /// </summary>
        /// <param name="condition">Boolean condition to check</param>
        /// <param name="message">Assertion message</param>
        /// <param name="trackFailureInAnalytics">if true, assertion failures propogate to the analytics manager</param>
        public static bool IsTrue(bool condition, string message, 
            bool trackFailureInAnalytics = true,
            [CallerFilePath] string callerPath = "",
            [CallerMemberName] string callerName = "",
            [CallerLineNumber] int callerLineNumber = -1) 
        {
            // A failed check only reports and never throws. Returning the condition lets callers
            // write if (!PFAssert.IsTrue(...)) return;.
            if (!condition) Fail(message, trackFailureInAnalytics, callerPath, callerName, callerLineNumber);
            return condition;
        }

        /// <summary>
        /// Unconditionally fail an assertion
        /// </summary>
        public static void Fail(string message, bool trackFailureInAnalytics = true,
            [CallerFilePath] string callerPath = "",
            [CallerMemberName] string callerName = "",
            [CallerLineNumber] int callerLineNumber = -1)
        {
            // Notify the analytics, but do not take down the app
            if (trackFailureInAnalytics)
            {
                // Exceptions from the tracker are swallowed, so reporting a failure can never
                // break the caller.
                try
                {
                    // With no Tracker set, nothing is reported. The location looks like
                    // /src/Foo.cs(42)::Load.
                    Tracker?.TrackAssertionFailure(message, $"{callerPath}({callerLineNumber})::{callerName}");
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// This interface is implemented elsewhere (in the app)
        /// It converts the `PFAssert` messages into analytics-trackable messages
        /// </summary>
        public interface IAssertionFailureTracker
        {
            /// <summary>
            /// location is built by Fail as the file path, the line in parentheses, then "::" and
            /// the member name.
            /// </summary>
            void TrackAssertionFailure(string message, string location);
        }
    }
}
