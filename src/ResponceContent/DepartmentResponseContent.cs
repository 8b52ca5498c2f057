using System.Collections.Generic;

using Clients.SailPlay.Base;
using Clients.SailPlay.Models;

using Newtonsoft.Json;

namespace Clients.SailPlay.ResponceContent
{
    /// <summary>
    /// The departments that the server knows.
    /// </summary>
    public class DepartmentResponseContent : BaseSailPlayResponceContent
    {
        [JsonProperty("departments")]
        public List<Department> Departments { get; set; }
    }
}
