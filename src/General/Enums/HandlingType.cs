namespace Clients.General.Enums
{
    /// <summary>
    /// How a response's body is handled when the response is logged.
    /// </summary>
    public enum HandlingType
    {
        /// <summary>
        /// The body is left out of the log.
        /// </summary>
        Hide = 0,

        /// <summary>
        /// The body is logged as it came.
        /// </summary>
        AsIs = 1
    }
}
