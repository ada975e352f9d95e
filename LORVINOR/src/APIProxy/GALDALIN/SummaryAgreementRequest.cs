/*
 * Carries a club id, an offer id and a person's name, contact details, birth date and address, all
 * as settable strings that nothing here checks or formats.
 */
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace LORVINOR.APIProxy.GALDALIN
{
    public class SummaryAgreementRequest
    {
        public string galdalinClubId { get; set; }
        public string galdalinOfferId { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        public string phoneNumber { get; set; }
        public string dateOfBirth { get; set; }
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zipCode { get; set; }
    }
}
