/*
 * Plain settings holder for the server base URL, department id and key, and pin code that the
 * clients read.
 */
using Clients.SailPlay.Interfaces;

namespace Clients.SailPlay.Models
{
    public class SailPlayConfig : ISailPlayConfig
    {
        public string Server { get; set; }
        public string StoreDepartmentKey { get; set; }
        public string StoreDepartmentId { get; set; }
        public string PinCode { get; set; }
    }
}
