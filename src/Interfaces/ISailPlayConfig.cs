namespace Clients.SailPlay.Interfaces
{
    /// <summary>
    /// Представляет настройки подключения к API SailPlay.
    /// </summary>
    public interface ISailPlayConfig
    {
        /// <summary>
        /// Адрес сервера API (абсолютный URI).
        /// </summary>
        string Server { get; }

        /// <summary>
        /// Ключ магазина (store_department_key).
        /// </summary>
        string StoreDepartmentKey { get; }

        /// <summary>
        /// Идентификатор магазина (store_department_id).
        /// </summary>
        string StoreDepartmentId { get; }

        /// <summary>
        /// PIN-код (pin_code).
        /// </summary>
        string PinCode { get; }
    }
}
