/*
 * Deserialization target for one tag category record, mapping snake_case JSON names through
 * JsonProperty. Ids are kept as strings, and booleans absent from the JSON deserialize as false,
 * so a missing is_deletable reads the same as an explicit false.
 */
using Newtonsoft.Json;

namespace Clients.SailPlay.Models
{
    public class TagCategory
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("parent_id")]
        public string ParentId { get; set; }

        [JsonProperty("is_category")]
        public bool IsCategory { get; set; }

        [JsonProperty("kind")]
        public string Kind { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("is_deletable")]
        public bool IsDeletable { get; set; }

        [JsonProperty("has_children")]
        public bool HasChildren { get; set; }

        [JsonProperty("category_color")]
        public string CategoryColor { get; set; }

        [JsonProperty("is_system")]
        public bool IsSystem { get; set; }
    }
}
