/*
 * Boolean switches read from JSON under names identical to the properties; MockServices uses
 * NonMockMemberProfileService and ShowProfileCreation to choose its profile caching service.
 */
using Newtonsoft.Json;

namespace LORVINOR.Core
{
    public class InitializationOptions
    {
        [JsonProperty("HasMembership")]
        public bool HasMembership { get; set; }

        [JsonProperty("LinkSuccess")]
        public bool LinkSuccess { get; set; }

        [JsonProperty("ShowProfileCreation")]
        public bool ShowProfileCreation { get; set; }

        [JsonProperty("NonMockMemberProfileService")]
        public bool NonMockMemberProfileService { get; set; }

        [JsonProperty("NullTest")]
        public bool NullTest { get; set; }
    }
}
