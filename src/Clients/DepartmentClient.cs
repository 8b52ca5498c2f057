/*
 * Wraps the department and department-tag endpoints of the remote API: it reads the department
 * list, tag categories and tags, and it creates, attaches and deletes tags and categories. Each
 * method builds a RestRequest for the RestClient it inherits and first adds the configured store
 * department id as store_department_id, which is skipped when that setting is null. Call-specific
 * arguments then go through the null-skipping AddParameterIfNotNull overloads. The three reads
 * pass the shared logger and cache to CachedExecute with a three-hour lifetime, while the five
 * writing calls use Execute directly. Every method catches any exception, logs it and returns a
 * response that carries only that exception and its message, so callers inspect the response
 * rather than catch.
 */
using System;

using Clients.General.Enums;
using Clients.General.Extensions;
using Clients.General.Settings;
using Clients.SailPlay.Base;
using Clients.SailPlay.Extensions;
using Clients.SailPlay.Interfaces;
using Clients.SailPlay.ResponceContent;

using LazyCache;

using RestSharp;

using Serilog;

namespace Clients.SailPlay.Clients
{
    /// <summary>
    /// Представляет клиент для работы с API SailPlay.
    /// </summary>
    /// <seealso cref="Clients.SailPlay.Base.BaseClient" />
    /// <seealso cref="Clients.SailPlay.Interfaces.IDepartmentClients" />
    public class DepartmentClient : BaseClient, IDepartmentClients
    {
        /// <summary>
        /// Sent with every request in this class, ahead of any call-specific arguments, and only
        /// when the config value is not null.
        /// </summary>
        private const string StoreDepartmentIdKey = "store_department_id";
        private const string NameQueryParam = "name";
        private const string CategoryIdQueryParam = "category_id";
        private const string TagIdQueryParam = "tag_id";
        private const string DepartmentIdQueryParam = "department_id";
        /// <summary>
        /// Relative paths, resolved against the base URL of the RestClient the request is executed
        /// on.
        /// </summary>
        private const string UriPathForGetDepartment = "api/v2/partners/departments/list";
        private const string UriPathForGetDepartmentsTagsCategory = "api/v2/partners/departments/tags/category/list";
        private const string UriPathForGetDepartmentsTags = "api/v2/partners/departments/tags/list";
        /// <summary>
        /// Create, add and delete requests are still built without a method, so they go out with
        /// RestRequest's default GET and their arguments in the query string.
        /// </summary>
        private const string UriPathForCreateDepartmentsTagsCategory = "api/v2/partners/departments/tags/category/create";
        private const string UriPathForCreateDepartmentsTags = "api/v2/partners/departments/tags/create";
        private const string UriPathForDeleteDepartmentsTagsCategory = "api/v2/partners/departments/tags/category/delete";
        private const string UriPathForDeleteDepartmentsTags = "api/v2/partners/departments/tags/delete";
        private const string UriPathForAddDepartmentsTags = "api/v2/partners/departments/tags/add";

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="DepartmentClient"/>.
        /// </summary>
        /// <param name="loginClient">Клиент для авторизации запросов.</param>
        /// <param name="sailPlayConfig">Статический класс конфигурации.</param>
        /// <param name="logger">Объект логирования.</param>
        /// <param name="appCache">Объект кэширования.</param>
        public DepartmentClient(ILoginClient loginClient, ISailPlayConfig sailPlayConfig, ILogger logger,
            IAppCache appCache)
            : base(loginClient, sailPlayConfig, logger, appCache)
        {
        }

        /// <summary>
        /// Запросить информацию о маркетинговых активностях.
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        /// <see cref="https://sailplay.pro/help/api/v2/#api-3106e23b-ce69-1026-80d4-e3f056779917_2169807e-ce13-1026-84f2-2f7cfb1a097a"/>
        public RestResponse<DepartmentResponseContent> GetDepartment()
        {
            // Building the request sits inside the try as well, so a failure while reading the
            // config or adding parameters also becomes an error response instead of an exception.
            try
            {
                // The config value is a string, so it binds to the string overload; when it is
                // null the request is sent without store_department_id.
                var request = new RestRequest { Resource = UriPathForGetDepartment }
                   .AddParameterIfNotNull(StoreDepartmentIdKey, SailPlayConfig.StoreDepartmentId);

                // The only read that passes explicit logging settings, asking CachedExecute to
                // handle the response content as is; the other two reads use its defaults.
                return RestClient
                    .CachedExecute<DepartmentResponseContent>(request, Logger, AppCache, TimeSpan.FromHours(3),
                        loggingSettings: new LoggingSettings {
                            ContentHandling = HandlingType.AsIs
                        });
            }
            catch (Exception ex)
            {
                // Serilog message template: ErrorMessage is captured as a structured property of
                // the event as well as rendered into the text.
                Logger.Error(ex, "The request for information on the department ended with an error: {ErrorMessage}", ex.Message);
                // Only ErrorException and ErrorMessage are set on this response; every other
                // member keeps its default, so Data is null.
                return new RestResponse<DepartmentResponseContent>
                {
                    ErrorException = ex,
                    ErrorMessage = ex.Message
                };
            }
        }

        /// <summary>
        /// Запросить информацию о списке категорий тегов для магазина аутентифицированного пользователя.. (v2)
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        /// <see cref="https://sailplay.pro/help/api/v2/#api-3253b268-ce67-1026-81d3-51bba5f8f006_a071aeee-ce67-1026-8d7e-41a8a830d3b4"/> 
        public RestResponse<DepartmentsTagsCategoryResponseContent> GetDepartmentTagsCategory()
        {
            try
            {
                var request = new RestRequest { Resource = UriPathForGetDepartmentsTagsCategory }
                    .AddParameterIfNotNull(StoreDepartmentIdKey, SailPlayConfig.StoreDepartmentId);

                // Same three-hour lifetime and shared cache as GetDepartment, without explicit
                // logging settings.
                return RestClient
                    .CachedExecute<DepartmentsTagsCategoryResponseContent>(request, Logger, AppCache, TimeSpan.FromHours(3));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "The request for information on the department tags category ended with an error: {ErrorMessage}", ex.Message);
                return new RestResponse<DepartmentsTagsCategoryResponseContent>
                {
                    ErrorException = ex,
                    ErrorMessage = ex.Message
                };
            }
        }

        /// <summary>
        /// Запросить информацию о списке тегов в категории.. (v2)
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        /// <see cref="https://sailplay.pro/help/api/v2/#api-32e61d9e-ce67-1026-832a-d3edd655b45e_a0877e38-ce67-1026-83d6-cdf342b24d32"/> 
        public RestResponse<DepartmentsTagsResponseContent> GetDepartmentTags()
        {
            try
            {
                // Only store_department_id is sent; this method takes no category argument, so no
                // category filter is added.
                var request = new RestRequest { Resource = UriPathForGetDepartmentsTags }
                    .AddParameterIfNotNull(StoreDepartmentIdKey, SailPlayConfig.StoreDepartmentId);

                return RestClient
                    .CachedExecute<DepartmentsTagsResponseContent>(request, Logger, AppCache, TimeSpan.FromHours(3));
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "The request for information on the department tags ended with an error: {ErrorMessage}", ex.Message);
                return new RestResponse<DepartmentsTagsResponseContent>
                {
                    ErrorException = ex,
                    ErrorMessage = ex.Message
                };
            }
        }

        /// <summary>
        /// Создать категорию тегов только для магазина.. (v2)
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        /// <see cref="https://sailplay.pro/help/api/v2/#api-32adc914-ce67-1026-8322-db149b964bdc_a07d9eda-ce67-1026-8d28-6fb019830c5a"/> 
        public RestResponse<DepartmentsTagsCategoryCreateResponseContent> CreateTagsCategory(string categoryName)
        {
            try
            {
                // A null categoryName is skipped rather than sent, leaving a request with
                // store_department_id alone.
                var request = new RestRequest { Resource = UriPathForCreateDepartmentsTagsCategory }
                    .AddParameterIfNotNull(StoreDepartmentIdKey, SailPlayConfig.StoreDepartmentId)
                    .AddParameterIfNotNull(NameQueryParam, categoryName);

                // No cache here: each call goes straight to Execute and sends a request.
                return RestClient
                    .Execute<DepartmentsTagsCategoryCreateResponseContent>(request);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "The request for create on the department tags category ended with an error: {ErrorMessage}", ex.Message);
                return new RestResponse<DepartmentsTagsCategoryCreateResponseContent>
                {
                    ErrorException = ex,
                    ErrorMessage = ex.Message
                };
            }
        }

        /// <summary>
        /// Создать тег только для магазина.. (v2)
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        /// <see cref="https://sailplay.pro/help/api/v2/#api-32d01db2-ce67-1026-8328-2f655c535352_a082dc38-ce67-1026-8d2c-c751cbb61e13"/> 
        public RestResponse<DepartmentsTagsCreateResponseContent> CreateTag(string tagName, int categoryId)
        {
            try
            {
                // categoryId is an int, so it binds to the object overload and is turned into text
                // by JSON serialization (17 becomes "17"); being a value type it is never skipped.
                var request = new RestRequest { Resource = UriPathForCreateDepartmentsTags }
                    .AddParameterIfNotNull(StoreDepartmentIdKey, SailPlayConfig.StoreDepartmentId)
                    .AddParameterIfNotNull(NameQueryParam, tagName)
                    .AddParameterIfNotNull(CategoryIdQueryParam, categoryId);

                return RestClient
                    .Execute<DepartmentsTagsCreateResponseContent>(request);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "The request for create on the department tags ended with an error: {ErrorMessage}", ex.Message);
                return new RestResponse<DepartmentsTagsCreateResponseContent>
                {
                    ErrorException = ex,
                    ErrorMessage = ex.Message
                };
            }
        }

        /// <summary>
        /// Добавить тег к магазину.. (v2)
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        /// <see cref="https://sailplay.pro/help/api/v2/#api-66435454-ce67-1026-802d-b7fc24a855c3_a083df7c-ce67-1026-8c79-ffc05b729bee"/> 
        public RestResponse<DepartmentsTagsAddResponseContent> AddTagToDepartment(int tagId, int? departmentId)
        {
            // Runs before the try because TryParse does not throw; for a null or non-numeric
            // config value it returns false and leaves storeDepartmentId at 0.
            int.TryParse(SailPlayConfig.StoreDepartmentId, out int storeDepartmentId);
            try
            {
                // department_id falls back to the parsed config id when departmentId is null: with
                // config "123" and no argument, both store_department_id and department_id are
                // 123, and with an unparsable config department_id becomes 0. The coalesced value
                // is an int, so department_id is always sent.
                var request = new RestRequest { Resource = UriPathForAddDepartmentsTags }
                    .AddParameterIfNotNull(StoreDepartmentIdKey, SailPlayConfig.StoreDepartmentId)
                    .AddParameterIfNotNull(TagIdQueryParam, tagId)
                    .AddParameterIfNotNull(DepartmentIdQueryParam, departmentId ?? storeDepartmentId);

                return RestClient
                    .Execute<DepartmentsTagsAddResponseContent>(request);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "The request for create on the department tags ended with an error: {ErrorMessage}", ex.Message);
                return new RestResponse<DepartmentsTagsAddResponseContent>
                {
                    ErrorException = ex,
                    ErrorMessage = ex.Message
                };
            }
        }

        /// <summary>
        /// Удалить тег (только для магазина).. (v2)
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        /// <see cref="https://sailplay.pro/help/api/v2/#api-66df08aa-ce67-1026-8030-f76887450edc_a0816f48-ce67-1026-8ac6-6160906b9430"/> 
        public RestResponse<BaseSailPlayResponceContent> DeleteTag(int tagId)
        {
            try
            {
                // tag_id goes through the object overload like the other int arguments and is
                // always present.
                var request = new RestRequest { Resource = UriPathForDeleteDepartmentsTags }
                    .AddParameterIfNotNull(StoreDepartmentIdKey, SailPlayConfig.StoreDepartmentId)
                    .AddParameterIfNotNull(TagIdQueryParam, tagId);

                // Deserialized into the shared base content type rather than a call-specific one.
                return RestClient
                    .Execute<BaseSailPlayResponceContent>(request);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "The request for create on the department tags ended with an error: {ErrorMessage}", ex.Message);
                return new RestResponse<BaseSailPlayResponceContent>
                {
                    ErrorException = ex,
                    ErrorMessage = ex.Message
                };
            }
        }

        /// <summary>
        /// Удалить категорию тегов (только для магазина).. (v2)
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        /// <see cref="https://sailplay.pro/help/api/v2/#api-6717fba2-ce67-1026-8daf-1f7ddcb60017_a0879ca2-ce67-1026-8b18-c5da96e89abb"/> 
        public RestResponse<BaseSailPlayResponceContent> DeleteTagsCategory(int categoryId)
        {
            try
            {
                // category_id is the same parameter name CreateTag uses to choose the parent
                // category of a new tag.
                var request = new RestRequest { Resource = UriPathForDeleteDepartmentsTagsCategory }
                    .AddParameterIfNotNull(StoreDepartmentIdKey, SailPlayConfig.StoreDepartmentId)
                    .AddParameterIfNotNull(CategoryIdQueryParam, categoryId);

                return RestClient
                    .Execute<BaseSailPlayResponceContent>(request);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "The request for create on the department tags ended with an error: {ErrorMessage}", ex.Message);
                return new RestResponse<BaseSailPlayResponceContent>
                {
                    ErrorException = ex,
                    ErrorMessage = ex.Message
                };
            }
        }
    }
}
