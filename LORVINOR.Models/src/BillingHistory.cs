/*
 * Holds one page of billing entries and whether a further page exists.
 */
using System.Collections.Generic;

namespace LORVINOR.Models
{
    public class BillingHistory
    {
        public bool HasNext { get; set; }

        public List<BillingHistoryModel> BillingHistoryList { get; set; }
    }
}
