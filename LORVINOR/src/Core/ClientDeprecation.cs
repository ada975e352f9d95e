/*
 * Holds the client deprecation state, title, message and redirect URL; each property is tagged
 * with a RemoteConfigMapping default, Supported or an empty string, and the remote key it maps to.
 */
namespace LORVINOR.Core
{
    public class ClientDeprecation
    {
        [RemoteConfigMapping(ClientDeprecationState.Supported, MappingPath = "ClientDeprecation_State")]
        public ClientDeprecationState State { get; set; }

        [RemoteConfigMapping("", MappingPath = "ClientDeprecation_DeprecationRedirectUrl")]
        public string DeprecationRedirectUrl { get; set; }


        [RemoteConfigMapping("", MappingPath = "ClientDeprecation_DeprecationMessage")]
        public string DeprecationMessage { get; set; }


        [RemoteConfigMapping("", MappingPath = "ClientDeprecation_DeprecationTitle")]
        public string DeprecationTitle { get; set; }
    }
}
