using LORVINOR.Utilities;

namespace LORVINOR.Core
{
    /// <summary>
    /// Assertion Failure tracker that reports failures to analytics.
    /// </summary>
    public class AssertionTracker : PFAssert.IAssertionFailureTracker
    {
        /// <summary>
        /// Tracks an assertion failure to the Application Analytics Tracker.
        /// </summary>
        /// <param name="message">
        /// The Error message.
        /// </param>
        /// <param name="location">
        /// The location in which the assertion failure occured.
        /// </param>
        public void TrackAssertionFailure(string message, string location)
        {
            // Message and location travel as two separate properties under the single
            // AssertionFailed event, so failures can be grouped by location in analytics.
            var detailDictionary = new AnalyticsProperties();
            detailDictionary.Add(Analytics.PropertyKeys.Message, message);
            detailDictionary.Add(Analytics.PropertyKeys.Location, location);
            Analytics.Current.TrackEvent(Analytics.EventKeys.AssertionFailed, detailDictionary);
        }
    }
}
