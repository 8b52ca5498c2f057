/*
 * Adds named parameters to a RestRequest, skipping nulls and turning typed values into text. The
 * object overload is the dispatcher: it routes strings, DateTime, DateTimeOffset and Gender to
 * their own overloads and JSON-serializes anything else. The enum-keyed pair overload feeds into
 * that dispatcher. Every overload throws ArgumentNullException for a null request and returns the
 * request, so calls chain.
 */
using System;
using System.Collections.Generic;

using Clients.SailPlay.Enums;

using Newtonsoft.Json;

using RestSharp;

namespace Clients.SailPlay.Extensions
{
    public static class RestRequestExtensions
    {
        /// <summary>
        /// Date only: the time of day, and for DateTimeOffset the offset, are dropped.
        /// </summary>
        private const string DateStringFormat = "yyyy-MM-dd";

        public static RestRequest AddParameterIfNotNull(this RestRequest request, string name, string value)
            => request == null
                ? throw new ArgumentNullException(nameof(request))
                : value == null
                    ? request
                    : request.AddParameter(name, value);

        /// <summary>
        /// The parameter name is the key's EnumMember value from GetParamName; the value goes
        /// through the object dispatcher.
        /// </summary>
        public static RestRequest AddParameterIfNotNull<TKey>(this RestRequest request, KeyValuePair<TKey, object> valuePair) where TKey : Enum
            => request == null
                ? throw new ArgumentNullException(nameof(request))
                : request.AddParameterIfNotNull(valuePair.Key.GetParamName(), valuePair.Value);

        /// <summary>
        /// Fallback example: an int 42 is sent as "42", a bool true as "true", and a list holding 1
        /// and 2 as "[1,2]".
        /// </summary>
        public static RestRequest AddParameterIfNotNull(this RestRequest request, string name, object value)
          => request == null
                ? throw new ArgumentNullException(nameof(request))
                : value == null
                    ? request
                    : value is string stringValue
                        ? request.AddParameterIfNotNull(name, stringValue)
                        : value is DateTime dateTimeValue
                            ? request.AddParameterIfNotNull(name, dateTimeValue)
                            : value is DateTimeOffset dateTimeOffsetValue
                                ? request.AddParameterIfNotNull(name, dateTimeOffsetValue)
                                : value is Gender genderValue
                                    ? request.AddParameterIfNotNull(name, genderValue)
                                    : request.AddParameterIfNotNull(name, JsonConvert.SerializeObject(value));

        /// <summary>
        /// Value types are never null, so despite the name this overload always adds the parameter.
        /// </summary>
        public static RestRequest AddParameterIfNotNull(this RestRequest request, string name, DateTime value)
            => request == null
                ? throw new ArgumentNullException(nameof(request))
                : request.AddParameter(name, value.ToString(DateStringFormat));

        public static RestRequest AddParameterIfNotNull(this RestRequest request, string name, DateTimeOffset value)
            => request == null
                ? throw new ArgumentNullException(nameof(request))
                : request.AddParameter(name, value.ToString(DateStringFormat));

        /// <summary>
        /// Gender.NotSpecified is left out; any other member is sent as its numeric value, so a
        /// member with value 1 is sent as "1".
        /// </summary>
        public static RestRequest AddParameterIfNotNull(this RestRequest request, string name, Gender value)
            => request == null
                ? throw new ArgumentNullException(nameof(request))
                : value != Gender.NotSpecified
                    ? request.AddParameter(name, ((int)value).ToString())
                    : request;
    }
}
