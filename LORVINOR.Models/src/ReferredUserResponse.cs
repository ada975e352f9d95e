/*
 * Describes one referred user by name, join date and promotion details. The flags and the date are
 * nullable so they can stay unset.
 */
using System;

namespace LORVINOR.Models
{
    public class ReferredUserResponse
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool? FreeMonth { get; set; }
        public DateTime? JoinDate { get; set; }
        public string PromotionName { get; set; }
        public bool? CurrentPromotion { get; set; }
    }
}
