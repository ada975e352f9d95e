/*
 * Event data for a changed activity: the id it had, the id it has now, when the change applies and
 * which kind of update it was.
 */
using System;

namespace LORVINOR.Models
{
    public class ActivityUpdatedEventArgs : EventArgs
    {
        public ActivityUpdatedEventArgs(
            // old galdalinActivityId
            string oldGaldalinActivityId,
            // new galdalinActivityId
            string newGaldalinActivityId,
            DateTime activityDateTime,
            ActivityUpdateType updateType
            )
        {
        }

        public DateTime ActivityDateTime { get; set; }
        public string OldGaldalinActivityId { get; set; }
        public string NewGaldalinActivityId { get; set; }
        public ActivityUpdateType ChangeType { get; set; }
    }
}
