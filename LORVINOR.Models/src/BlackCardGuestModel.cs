using System.Linq;

namespace LORVINOR.Models
{
    public class BlackCardGuestModel
    {
        public string GaldalinUserId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Barcode { get; set; }

        public string Initials
        {
            get
            {
                // Takes the first character of each non-blank name. FirstName "Ann" with a null
                // LastName gives "A", and two blank names give an empty string.
                var initials = string.IsNullOrWhiteSpace(FirstName) ? string.Empty : FirstName.First().ToString();
                initials += string.IsNullOrWhiteSpace(LastName) ? string.Empty : LastName.First().ToString();
                return initials;
            }
        }

        /// <summary>
        /// The space is always inserted, so a missing last name leaves a trailing space.
        /// </summary>
        public string NameDisplay => string.Concat(FirstName, " ", LastName);
    }
}
