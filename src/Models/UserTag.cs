/*
 * Deserialization target for one tag record, with snake_case JSON names mapped through
 * JsonProperty.
 */
using System;

using Newtonsoft.Json;

namespace Clients.SailPlay.Models
{
    public class UserTag
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Nullable, so an absent or null is_category stays null rather than false, unlike the
        /// plain booleans in this class.
        /// </summary>
        [JsonProperty("is_category")]
        public bool? IsCategory { get; set; }

        /// <summary>
        /// Nullable, unlike create_date below, so a tag without an update date deserializes
        /// cleanly.
        /// </summary>
        [JsonProperty("update_date")]
        public DateTimeOffset? UpdateDate { get; set; }

        [JsonProperty("kind")]
        public string Kind { get; set; }

        /// <summary>
        /// Not nullable: a missing create_date leaves the default DateTimeOffset, and an explicit
        /// null makes Newtonsoft.Json throw a serialization error.
        /// </summary>
        [JsonProperty("create_date")]
        public DateTimeOffset CreateDate { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("is_chains_event")]
        public bool IsChainsEvent { get; set; }

        [JsonProperty("sender_name")]
        public string SenderName { get; set; }

        [JsonProperty("is_campaigns_event")]
        public bool IsCampaignsEvent { get; set; }

        [JsonProperty("parent_id")]
        public string ParentId { get; set; }

        [JsonProperty("sender_templates_vars_help")]
        public string SenderTemplatesVarsHelp { get; set; }

        [JsonProperty("category_color")]
        public string CategoryColor { get; set; }

        [JsonProperty("is_future")]
        public bool IsFuture { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
