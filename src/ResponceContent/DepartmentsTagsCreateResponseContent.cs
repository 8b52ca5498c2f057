using Clients.SailPlay.Base;
using Clients.SailPlay.Models;

using Newtonsoft.Json;

namespace Clients.SailPlay.ResponceContent
{
    /// <summary>
    /// The tag that was created.
    /// </summary>
    public class DepartmentsTagsCreateResponseContent : BaseSailPlayResponceContent
    {
        [JsonProperty("tag")]
        public UserTag Tag { get; set; }
    }
}
