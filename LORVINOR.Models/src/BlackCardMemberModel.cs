/*
 * Identifies a member by membership and user identifiers, alongside first and last name.
 */
namespace LORVINOR.Models
{
    public class BlackCardMemberModel
    {
        public string MembershipId { get; set; }

        public string GaldalinUserId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
