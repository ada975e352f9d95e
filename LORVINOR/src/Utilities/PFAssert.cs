/*
 * Holds an assertion-failure tracker that can only be set, and a Fail method whose file path,
 * member name and line are filled in at each call site by caller-info attributes when not passed.
 */
using System.Runtime.CompilerServices;

namespace LORVINOR.Utilities
{
    public static class PFAssert
    {
        static IAssertionFailureTracker sTracker;
        public static IAssertionFailureTracker Tracker
        {
            set { sTracker = value; }
        }

        public static void Fail(string message,
            bool trackFailureInAnalytics = true,
            [CallerFilePath] string callerPath = "",
            [CallerMemberName] string callerName = "",
            [CallerLineNumber] int callerLineNumber = -1)
        {

        }

		/// <summary>
		/// An interface for reporting assertion failures to analytics.
		/// </summary>
		public interface IAssertionFailureTracker
		{
            void TrackAssertionFailure(string message, string location);
        }
	}
}
