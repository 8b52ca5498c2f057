using Newtonsoft.Json;

namespace Clients.SailPlay.Models
{
    /// <summary>
    /// One department (store) as the departments list returns it.
    /// </summary>
    public class Department
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
