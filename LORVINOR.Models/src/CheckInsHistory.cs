/*
 * Holds one page of check-ins, the home club name, and whether more pages follow.
 */
using System.Collections.Generic;

namespace LORVINOR.Models
{
    public class CheckInsHistory
    {
        public string HomeClub { get; set; }

        public bool HasNext { get; set; }

        public List<CheckInModel> CheckIns { get; set; }
    }
}
