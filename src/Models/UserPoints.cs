/*
 * A user's point balances as plain integers; any field missing from the JSON stays 0.
 */
using Newtonsoft.Json;

namespace Clients.SailPlay.Models
{
    public class UserPoints
    {
        [JsonProperty("spent_extra")]
        public int SpentExtra { get; set; }

        [JsonProperty("confirmed")]
        public int Confirmed { get; set; }

        /// <summary>
        /// Read as sent, not computed from the other fields.
        /// </summary>
        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("spent")]
        public int Spent { get; set; }

        [JsonProperty("unconfirmed")]
        public int Unconfirmed { get; set; }
    }
}
