/*
 * Carries the user, prospect and barcode identifiers of an unlocked guest.
 */
namespace LORVINOR.Models;

public partial class BlackCardGuestUnlockedModel
{
    public string UserId { get; set; }
    public string ProspectId { get; set; }
    public string Barcode { get; set; }
}
