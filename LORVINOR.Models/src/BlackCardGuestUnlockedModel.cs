/*
 * Carries the user, prospect and barcode values for a guest once unlocked.
 */
namespace LORVINOR.Models
{
    public class BlackCardGuestUnlockedModel
    {
        public string UserId { get; set; }

        public string ProspectId { get; set; }

        public string Barcode { get; set; }
    }
}
