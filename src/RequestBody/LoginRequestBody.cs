using System.Net;

namespace Clients.SailPlay.RequestBody
{
    /// <summary>
    /// The form body of a login request.
    /// </summary>
    public class LoginRequestBody
    {
        private readonly string _storeDepartmentId;
        private readonly string _storeDepartmentKey;
        private readonly string _pinCode;

        /// <summary>
        /// Takes the department's credentials as the config holds them.
        /// </summary>
        public LoginRequestBody(string storeDepartmentId, string storeDepartmentKey, string pinCode)
        {
            _storeDepartmentId = storeDepartmentId;
            _storeDepartmentKey = storeDepartmentKey;
            _pinCode = pinCode;
        }

        /// <summary>
        /// Returns the URL-encoded form body: store_department_id=…&amp;store_department_key=…&amp;pin_code=….
        /// </summary>
        public override string ToString()
            => $"store_department_id={WebUtility.UrlEncode(_storeDepartmentId)}"
                + $"&store_department_key={WebUtility.UrlEncode(_storeDepartmentKey)}"
                + $"&pin_code={WebUtility.UrlEncode(_pinCode)}";
    }
}
