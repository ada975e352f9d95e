/*
 * Models a JSON-bound action, where the action name must be present and the string data payload is
 * optional.
 */
using Newtonsoft.Json;

namespace LORVINOR.Forms
{
    [JsonObject]
    public class ActionEvent
    {
        #region Serialized Properties

        [JsonProperty("action", Required = Required.Always)]
        public string Action { get; set; }

        [JsonProperty("data")]
        public string Data { get; set; }

        #endregion
    }
}
