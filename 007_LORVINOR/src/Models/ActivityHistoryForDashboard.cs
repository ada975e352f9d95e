using System.Collections.Generic;

namespace LORVINOR.Models
{
    /// <summary>
    /// Groups three activity lists for the dashboard: weekly, monthly and latest.
    /// </summary>
    public class ActivityHistoryForDashboard
    {
        private readonly IEnumerable<TrackedActivity> _weeklyActivities;
        private readonly IEnumerable<TrackedActivity> _monthlyActivities;
        private readonly IEnumerable<TrackedActivity> _latestActivities;

        public ActivityHistoryForDashboard()
        {

        }

        /// <summary>
        /// Each argument matches the property of the same name.
        /// </summary>
        public ActivityHistoryForDashboard(
            IEnumerable<TrackedActivity> weeklyActivities,
            IEnumerable<TrackedActivity> monthlyActivities,
            IEnumerable<TrackedActivity> latestActivities)
        {

        }

        /// <summary>
        /// Get-only auto-properties can be assigned only inside a constructor, so these lists
        /// cannot be replaced after construction.
        /// </summary>
        public IEnumerable<TrackedActivity> WeeklyActivities { get; }
        public IEnumerable<TrackedActivity> MonthlyActivities { get; }
        public IEnumerable<TrackedActivity> LatestActivities { get; }
    }
}
