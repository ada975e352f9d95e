/*
 * Holds a club with its maximum capacity and a list of visit figures, each keyed by weekday and
 * hour of day.
 */
using System.Collections.Generic;
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Models;

public partial class CrowdMeterModel
{
    public BffExtendedClub Club { get; set; }
    public int MaxCapacity { set; get; }
    public List<CrowdHistoryItemModel> Data { get; set; }
}

public partial class CrowdHistoryItemModel
{
    /// <summary>
    /// Uses the service's own DayOfWeek type.
    /// </summary>
    public DTO.GALDALIN.MobileService.DayOfWeek WeekDay { set; get; }
    public int HoursOfDay { set; get; }
    public double Visits { get; set; }
}
