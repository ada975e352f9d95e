/*
 * Holds a maximum capacity alongside the list of crowd history points.
 */
using System.Collections.Generic;

namespace LORVINOR.Models
{
    public class CrowdMeterModel
    {
        public int MaxCapacity { get; set; }

        public List<CrowdHistoryItemModel> Data { get; set; }
    }
}
