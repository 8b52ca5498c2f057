using System.Collections.Generic;

using Clients.SailPlay.Base;
using Clients.SailPlay.Models;

using Newtonsoft.Json;

namespace Clients.SailPlay.ResponceContent
{
    /// <summary>
    /// The tag categories of the department.
    /// </summary>
    public class DepartmentsTagsCategoryResponseContent : BaseSailPlayResponceContent
    {
        [JsonProperty("categories")]
        public List<TagCategory> Categories { get; set; }
    }
}
