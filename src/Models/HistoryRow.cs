using System;

using Newtonsoft.Json;

namespace Clients.SailPlay.Models
{
    /// <summary>
    /// One row of a user's history: an action and the points it gave or took.
    /// </summary>
    public class HistoryRow
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("action")]
        public string Action { get; set; }

        [JsonProperty("action_date")]
        public DateTime ActionDate { get; set; }

        [JsonProperty("points_delta")]
        public int PointsDelta { get; set; }

        [JsonProperty("is_completed")]
        public bool IsCompleted { get; set; }
    }
}
