using LORVINOR.Models.DTO.GALDALIN.MobileService;
using System;

namespace LORVINOR.Models
{
    public class AccountLookupResponse
    {
        /// <summary>
        /// Maps a server lookup code to the app's code, and null maps to Error.
        /// </summary>
        public static LookupDetailsCode ConvertCode(LookupCode? code)
        {
            if(code == null)
            {
                return LookupDetailsCode.Error;
            }

            switch(code)
            {
                case LookupCode.HAS_PASSWORD:
                    return LookupDetailsCode.HasPassword;
                case LookupCode.NEEDS_PASSWORD:
                    return LookupDetailsCode.NeedsPassword;
                case LookupCode.RESET_PASSWORD_TRIGGERED:
                    return LookupDetailsCode.PasswordResetTriggered;
            }

            // Any code that has no case above throws, so every new server code needs its own
            // mapping.
            throw new ArgumentException();
        }

        public string GivenName { get; set; }

        public string Email { get; set; }

        public LookupDetailsCode Code { get; set; }

        /// <summary>
        /// UnknownEmail and GALDALINError are never produced by ConvertCode.
        /// </summary>
        public enum LookupDetailsCode
        {
            HasPassword,
            NeedsPassword,
            PasswordResetTriggered,
            UnknownEmail,
            GALDALINError,
            Error,
            /// <summary>
            /// The lookup failed for a reason other than a service error (no code sent, no response).
            /// </summary>
            Unknown
        }
    }
}
