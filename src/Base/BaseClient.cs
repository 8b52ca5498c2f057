using System;
using System.Threading.Tasks;

using Clients.SailPlay.Extensions;
using Clients.SailPlay.Interfaces;

using LazyCache;

using RestSharp;
using RestSharp.Authenticators;
using RestSharp.Serializers.NewtonsoftJson;

using Serilog;

namespace Clients.SailPlay.Base
{
    /// <summary>
    /// Представляет базовый клиент API SailPlay.
    /// </summary>
    public abstract class BaseClient
    {
        private const string TokenKey = "token";

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="BaseClient"/>. Члены задаёт наследник.
        /// </summary>
        protected BaseClient()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="BaseClient"/>, запросы которого
        /// авторизуются токеном клиента авторизации.
        /// </summary>
        /// <param name="loginClient">Клиент для авторизации запросов.</param>
        /// <param name="sailPlayConfig">Статический класс конфигурации.</param>
        /// <param name="logger">Объект логирования.</param>
        /// <param name="appCache">Объект кэширования.</param>
        protected BaseClient(ILoginClient loginClient, ISailPlayConfig sailPlayConfig, ILogger logger, IAppCache appCache)
        {
            SailPlayConfig = sailPlayConfig;
            Logger = logger;
            AppCache = appCache;

            var clientOptions = new RestClientOptions
            {
                BaseUrl = new Uri(SailPlayConfig.Server),
                MaxTimeout = (int)TimeSpan.FromSeconds(5).TotalMilliseconds,
                FollowRedirects = true,
                MaxRedirects = 1,
            };
            RestClient = new RestClient(clientOptions)
            {
                Authenticator = new TokenAuthenticator(loginClient)
            };
            RestClient.UseNewtonsoftJson();
        }

        /// <summary>
        /// Настройки подключения.
        /// </summary>
        protected ISailPlayConfig SailPlayConfig { get; set; }

        /// <summary>
        /// Объект логирования.
        /// </summary>
        protected ILogger Logger { get; set; }

        /// <summary>
        /// Объект кэширования.
        /// </summary>
        protected IAppCache AppCache { get; set; }

        /// <summary>
        /// HTTP-клиент запросов.
        /// </summary>
        protected RestClient RestClient { get; set; }

        /// <summary>
        /// Puts the token of the login client's (cached) login on every request as it is sent.
        /// </summary>
        private class TokenAuthenticator : IAuthenticator
        {
            private readonly ILoginClient _loginClient;

            public TokenAuthenticator(ILoginClient loginClient)
            {
                _loginClient = loginClient;
            }

            public ValueTask Authenticate(RestClient client, RestRequest request)
            {
                request.AddParameterIfNotNull(TokenKey, _loginClient.Login().Data?.Token);
                return default;
            }
        }
    }
}
