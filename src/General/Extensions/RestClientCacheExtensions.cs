using System;
using System.Linq;

using Clients.General.Enums;
using Clients.General.Settings;

using LazyCache;

using RestSharp;

using Serilog;
using Serilog.Events;

namespace Clients.General.Extensions
{
    /// <summary>
    /// Executes requests through a cache of their responses.
    /// </summary>
    public static class RestClientCacheExtensions
    {
        /// <summary>
        /// Returns the cached response of a request with the same resource and parameters, or
        /// executes the request and keeps a successful response for the given time. The key is
        /// taken before execution, so what an authenticator adds is not part of it.
        /// </summary>
        public static RestResponse<T> CachedExecute<T>(this RestClient restClient, RestRequest request, ILogger logger,
            IAppCache appCache, TimeSpan cacheDuration, LoggingSettings loggingSettings = null)
        {
            var cacheKey = request.Resource + "?"
                + string.Join("&", request.Parameters.Select(parameter => $"{parameter.Name}={parameter.Value}"));
            if (appCache.TryGetValue(cacheKey, out RestResponse<T> cachedResponse))
            {
                logger.Debug("{Method} {Resource}: the response is taken from the cache", request.Method, request.Resource);
                return cachedResponse;
            }

            logger.Information("{Method} {Resource}: sending the request", request.Method, request.Resource);
            var response = restClient.Execute<T>(request);
            if (response.IsSuccessful)
            {
                appCache.Add(cacheKey, response, DateTimeOffset.Now.Add(cacheDuration));
            }

            var level = response.IsSuccessful ? LogEventLevel.Information : LogEventLevel.Error;
            if (loggingSettings?.ContentHandling == HandlingType.AsIs)
            {
                logger.Write(level, "{Method} {Resource}: {StatusCode} {ErrorMessage} {Content}",
                    request.Method, request.Resource, response.StatusCode, response.ErrorMessage, response.Content);
            }
            else
            {
                logger.Write(level, "{Method} {Resource}: {StatusCode} {ErrorMessage}",
                    request.Method, request.Resource, response.StatusCode, response.ErrorMessage);
            }
            return response;
        }
    }
}
