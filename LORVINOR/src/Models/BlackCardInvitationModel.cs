/*
 * Pairs an invitation URL with the text that describes it.
 */
namespace LORVINOR.Models;

public partial class BlackCardInvitationModel
{
    public string Url { get; set; }
    public string Description { get; set; }
}
