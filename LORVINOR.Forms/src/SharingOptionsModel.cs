/*
 * Groups the figures used for sharing activity: a sharing type, a percentage, and text-formatted
 * calories, minutes, activity count and daily average. It also holds a whole-number minutes value
 * and the values for a monthly bar graph.
 */
using LORVINOR.Utilities;

namespace LORVINOR.Forms
{
    public class SharingOptionsModel
    {
        public SharingType Type { get; set; }

        public double Percentage { get; set; }

        public string CaloriesBurned { get; set; }

        public string MinsOfExcercise { get; set; }

        public string NumberOfActivities { get; set; }

        public string AvgMinsPerActiveDay { get; set; }

        public int EndMinsOfExcercise { get; set; }

        public SmartObservableCollection<ActivityBarGraphViewModel> MonthValues { get; set; }
    }
}
