/*
 * Builds the HTTP client for the remote API and fetches an authorization response with the
 * configured store credentials. The constructor stores the config, logger and cache, then creates
 * a RestClient whose base URL is the configured server and which uses Newtonsoft.Json. Login posts
 * the department id, key and pin code as a form body and caches the response for twelve hours. Any
 * exception is logged and handed back inside an error response.
 */
using System;
using System.Net;

using Clients.General.Extensions;
using Clients.SailPlay.Base;
using Clients.SailPlay.Interfaces;
using Clients.SailPlay.RequestBody;
using Clients.SailPlay.ResponceContent;

using LazyCache;

using RestSharp;
using RestSharp.Serializers.NewtonsoftJson;

using Serilog;

namespace Clients.SailPlay.Clients
{
    /// <summary>
    /// Представляет клиент для авторизации запросов к API SailPlay.
    /// </summary>
    /// <seealso cref="Clients.SailPlay.Interfaces.ILoginClient" />
    public class LoginClient : BaseClient, ILoginClient
    {
        private const string UriPathForLogin = "api/v2/login/";

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="LoginClient"/>.
        /// </summary>
        /// <param name="sailPlayConfig">Статический класс конфигурации.</param>
        /// <param name="logger">Объект логирования.</param>
        /// <param name="appCache">Объект кэширования.</param>
        public LoginClient(ISailPlayConfig sailPlayConfig, ILogger logger, IAppCache appCache)
        {
            // These assignments must come first because the options below read
            // SailPlayConfig.Server; new Uri throws on a null, relative or malformed server value,
            // which fails construction.
            SailPlayConfig = sailPlayConfig;
            Logger = logger;
            AppCache = appCache;
            // Process-wide static setting: it disables Nagle for every ServicePoint created
            // afterwards, not only for this client.
            ServicePointManager.UseNagleAlgorithm = false;

            // Each request gets five seconds (5000 ms) and may follow at most one redirect.
            var clientOptions = new RestClientOptions
            {
                BaseUrl = new Uri(SailPlayConfig.Server),
                MaxTimeout = (int)TimeSpan.FromSeconds(5).TotalMilliseconds,
                FollowRedirects = true,
                MaxRedirects = 1,
            };
            RestClient = new RestClient(clientOptions);
            // Switches serialization to Newtonsoft.Json so the JsonProperty names on the model
            // classes take effect.
            RestClient.UseNewtonsoftJson();
        }

        /// <summary>
        /// Авторизует APP текущего контекста.
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        /// <see cref="https://sailplay.pro/help/api/v2/#login_post___api_v2_login___-_autorizatsia"/>        
        public RestResponse<LoginResponceContent> Login()
        {
            try
            {
                var requestBody = new LoginRequestBody(SailPlayConfig.StoreDepartmentId, SailPlayConfig.StoreDepartmentKey,
                    SailPlayConfig.PinCode);
                // The body is the text from LoginRequestBody.ToString(), sent unchanged as the
                // request body under a form-urlencoded content type.
                var request = new RestRequest(UriPathForLogin, Method.Post)
                    .AddHeader("accept", "application/json")
                    .AddHeader("content-type", "application/x-www-form-urlencoded")
                    .AddParameter("application/x-www-form-urlencoded", requestBody.ToString(), ParameterType.RequestBody);
                // Twelve hours, four times the lifetime the department reads use.
                return RestClient.CachedExecute<LoginResponceContent>(request, Logger, AppCache, TimeSpan.FromHours(12));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Authorization request failed with error: {ErrorMessage}", ex.Message);
                return new RestResponse<LoginResponceContent>
                {
                    ErrorException = ex,
                    ErrorMessage = ex.Message
                };
            }
        }
    }
}
