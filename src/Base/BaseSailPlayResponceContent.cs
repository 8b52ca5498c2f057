using Newtonsoft.Json;

namespace Clients.SailPlay.Base
{
    /// <summary>
    /// The fields that every API answer carries: status is "ok" or "error", and message tells why
    /// a call was refused.
    /// </summary>
    public class BaseSailPlayResponceContent
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
