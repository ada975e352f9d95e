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
        /// Each argument matches the property of the same name; JSON reading goes through it too.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public ActivityHistoryForDashboard(
            IEnumerable<TrackedActivity> weeklyActivities,
            IEnumerable<TrackedActivity> monthlyActivities,
            IEnumerable<TrackedActivity> latestActivities)
        {
            _weeklyActivities = weeklyActivities;
            _monthlyActivities = monthlyActivities;
            _latestActivities = latestActivities;
        }

        /// <summary>
        /// Read-only: the lists are set by the constructor and cannot be replaced after construction.
        /// </summary>
        public IEnumerable<TrackedActivity> WeeklyActivities => _weeklyActivities;
        public IEnumerable<TrackedActivity> MonthlyActivities => _monthlyActivities;
        public IEnumerable<TrackedActivity> LatestActivities => _latestActivities;
    }
}
