using Clients.General.Enums;

namespace Clients.General.Settings
{
    /// <summary>
    /// What a request's log holds.
    /// </summary>
    public class LoggingSettings
    {
        /// <summary>
        /// How the response's body is logged; by default it is left out.
        /// </summary>
        public HandlingType ContentHandling { get; set; }
    }
}
