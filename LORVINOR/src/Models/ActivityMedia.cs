/*
 * Groups an activity's images, icons and videos into three observable collections of description
 * and location pairs.
 */
using System.Collections.ObjectModel;

namespace LORVINOR.Models
{
    public class ActivityMedia
    {
        public ObservableCollection<ActivityMediaItem> Images { get; set; }
        public ObservableCollection<ActivityMediaItem> Icons { get; set; }

        public ObservableCollection<ActivityMediaItem> Video { get; set; }
    }
}
