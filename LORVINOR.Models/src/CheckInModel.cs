/*
 * Records a single check-in: when it happened and at which club.
 */
using System;

namespace LORVINOR.Models
{
    public class CheckInModel
    {
        public DateTime Date { get; set; }

        public string ClubName { get; set; }
    }
}
