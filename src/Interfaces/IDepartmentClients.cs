using Clients.SailPlay.Base;
using Clients.SailPlay.ResponceContent;

using RestSharp;

namespace Clients.SailPlay.Interfaces
{
    /// <summary>
    /// Представляет клиент для работы с магазинами, тегами и категориями тегов API SailPlay.
    /// </summary>
    public interface IDepartmentClients
    {
        /// <summary>
        /// Запросить информацию о магазинах.
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        RestResponse<DepartmentResponseContent> GetDepartment();

        /// <summary>
        /// Запросить список категорий тегов магазина.
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        RestResponse<DepartmentsTagsCategoryResponseContent> GetDepartmentTagsCategory();

        /// <summary>
        /// Запросить список тегов магазина.
        /// </summary>
        /// <returns>Ответ клиента.</returns>
        RestResponse<DepartmentsTagsResponseContent> GetDepartmentTags();

        /// <summary>
        /// Создать категорию тегов магазина.
        /// </summary>
        /// <param name="categoryName">Название категории.</param>
        /// <returns>Ответ клиента.</returns>
        RestResponse<DepartmentsTagsCategoryCreateResponseContent> CreateTagsCategory(string categoryName);

        /// <summary>
        /// Создать тег магазина в категории.
        /// </summary>
        /// <param name="tagName">Название тега.</param>
        /// <param name="categoryId">Идентификатор категории.</param>
        /// <returns>Ответ клиента.</returns>
        RestResponse<DepartmentsTagsCreateResponseContent> CreateTag(string tagName, int categoryId);

        /// <summary>
        /// Добавить тег к магазину.
        /// </summary>
        /// <param name="tagId">Идентификатор тега.</param>
        /// <param name="departmentId">Идентификатор магазина; null — магазин из настроек.</param>
        /// <returns>Ответ клиента.</returns>
        RestResponse<DepartmentsTagsAddResponseContent> AddTagToDepartment(int tagId, int? departmentId);

        /// <summary>
        /// Удалить тег.
        /// </summary>
        /// <param name="tagId">Идентификатор тега.</param>
        /// <returns>Ответ клиента.</returns>
        RestResponse<BaseSailPlayResponceContent> DeleteTag(int tagId);

        /// <summary>
        /// Удалить категорию тегов.
        /// </summary>
        /// <param name="categoryId">Идентификатор категории.</param>
        /// <returns>Ответ клиента.</returns>
        RestResponse<BaseSailPlayResponceContent> DeleteTagsCategory(int categoryId);
    }
}
