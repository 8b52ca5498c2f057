using Clients.SailPlay.ResponceContent;

using RestSharp;

namespace Clients.SailPlay.Interfaces
{
    /// <summary>
    /// Представляет клиент для авторизации запросов к API SailPlay.
    /// </summary>
    public interface ILoginClient
    {
        /// <summary>
        /// Авторизует APP текущего контекста.
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        RestResponse<LoginResponceContent> Login();
    }
}
