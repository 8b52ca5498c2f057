using Clients.SailPlay.Base;

using Newtonsoft.Json;

namespace Clients.SailPlay.ResponceContent
{
    /// <summary>
    /// The answer to a login: the token that authorises the department calls.
    /// </summary>
    public class LoginResponceContent : BaseSailPlayResponceContent
    {
        [JsonProperty("token")]
        public string Token { get; set; }
    }
}
