/*
 * Holds one attribute value of any JSON type as an untyped object.
 */
using Newtonsoft.Json;

namespace Clients.SailPlay.Models
{
    public class UserAttribute
    {
        [JsonProperty("value")]
        public object Value { get; set; }
    }
}
