/*
 * Pairs the account creation result with an accompanying message.
 */
using LORVINOR.Models.DTO.GALDALIN.MobileService;

namespace LORVINOR.Models
{
    public class CreateAccountResponse
    {
        public CreateAccountResult Result { get; set; }

        public string Message { get; set; }
    }
}
