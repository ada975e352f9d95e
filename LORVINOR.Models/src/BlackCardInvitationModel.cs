/*
 * Holds an invitation link together with its descriptive text.
 */
namespace LORVINOR.Models
{
    public class BlackCardInvitationModel
    {
        public string Url { get; set; }

        public string Description { get; set; }

    }
}
