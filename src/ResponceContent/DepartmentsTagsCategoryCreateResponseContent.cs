using Clients.SailPlay.Base;
using Clients.SailPlay.Models;

using Newtonsoft.Json;

namespace Clients.SailPlay.ResponceContent
{
    /// <summary>
    /// The tag category that was created.
    /// </summary>
    public class DepartmentsTagsCategoryCreateResponseContent : BaseSailPlayResponceContent
    {
        [JsonProperty("category")]
        public TagCategory Category { get; set; }
    }
}
