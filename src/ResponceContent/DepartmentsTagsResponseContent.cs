using System.Collections.Generic;

using Clients.SailPlay.Base;
using Clients.SailPlay.Models;

using Newtonsoft.Json;

namespace Clients.SailPlay.ResponceContent
{
    /// <summary>
    /// The tags that belong to the department.
    /// </summary>
    public class DepartmentsTagsResponseContent : BaseSailPlayResponceContent
    {
        [JsonProperty("tags")]
        public List<UserTag> Tags { get; set; }
    }
}
