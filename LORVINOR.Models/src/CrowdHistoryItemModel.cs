/*
 * Holds one crowd history point: a weekday, an hour value, and a visit count.
 */
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Models
{
    public class CrowdHistoryItemModel
    {
        public CrowdHistoryItemWeekDay WeekDay { get; set; }

        public int HoursOfDay { get; set; }

        public double Visits { get; set; }
    }
}
