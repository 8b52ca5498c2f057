/*
 * Checks the request and Guid extension methods with xUnit facts. The first two facts build a
 * RestSharp request through chained AddParameterIfNotNull calls, then read the parameters back by
 * name and compare their string forms. The last fact checks that ToInt32 folds a Guid into a
 * repeatable, non-negative int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Clients.SailPlay.Enums;
using Clients.SailPlay.Extensions;

using RestSharp;

using Xunit;

namespace Clients.SailPlay.Tests
{
    public class ExtensionsTests
    {
        private enum Field
        {
            [EnumMember(Value = "first_name")]
            FirstName
        }

        /// <summary>
        /// Returns the value of the first parameter with that name, or null when the request has
        /// none, so a dropped parameter shows up as null rather than as an exception.
        /// </summary>
        private static object ValueOf(RestRequest request, string name)
            => request.Parameters.FirstOrDefault(parameter => parameter.Name == name)?.Value;

        [Fact]
        public void TypedValuesGoOutAsRequestStrings()
        {
            var request = new RestRequest()
                .AddParameterIfNotNull("absent_text", (string)null)
                .AddParameterIfNotNull("absent_object", (object)null)
                .AddParameterIfNotNull("text", (object)"ab c")
                .AddParameterIfNotNull("date", (object)new DateTime(2020, 3, 5, 14, 30, 0))
                .AddParameterIfNotNull("offset", (object)new DateTimeOffset(2020, 3, 5, 23, 0, 0, TimeSpan.FromHours(-5)))
                .AddParameterIfNotNull("sex_unknown", (object)Gender.NotSpecified)
                .AddParameterIfNotNull("sex", (object)Gender.Female)
                .AddParameterIfNotNull("number", (object)42)
                .AddParameterIfNotNull("flag", (object)true);

            // Null values and Gender.NotSpecified add nothing, and the other parameters keep the
            // order they were added in.
            Assert.Equal(new[] { "text", "date", "offset", "sex", "number", "flag" }, request.Parameters.Select(p => p.Name));
            Assert.Equal("ab c", ValueOf(request, "text"));
            Assert.Equal("2020-03-05", ValueOf(request, "date"));
            // 23:00 at UTC−5 is 04:00 on March 6 in UTC, so this expects the date as written in
            // the value's own offset, not the UTC date.
            Assert.Equal("2020-03-05", ValueOf(request, "offset"));
            // The enum goes out as its number, not its name.
            Assert.Equal("2", ValueOf(request, "sex"));
            Assert.Equal("42", ValueOf(request, "number"));
            // Lowercase, unlike the "True" that bool.ToString gives.
            Assert.Equal("true", ValueOf(request, "flag"));
        }

        [Fact]
        public void EnumKeyGoesByItsEnumMemberName()
        {
            // The second pair has the same key but a null value, so it must be skipped rather than
            // added as a duplicate.
            var request = new RestRequest()
                .AddParameterIfNotNull(new KeyValuePair<Field, object>(Field.FirstName, "Ivan"))
                .AddParameterIfNotNull(new KeyValuePair<Field, object>(Field.FirstName, null));

            Assert.Equal("Ivan", Assert.Single(request.Parameters).Value);
            // The name comes from the EnumMember value, not from the member name FirstName.
            Assert.Equal("first_name", request.Parameters.Single().Name);
        }

        [Fact]
        public void GuidFoldsIntoNonNegativeInt()
        {
            var guid = Guid.NewGuid();
            // Its four int parts XOR to int.MinValue, the hash that Math.Abs can't negate.
            var minHashGuid = new Guid(int.MinValue, 0, 0, new byte[8]);

            Assert.Equal(guid.ToInt32(), guid.ToInt32());
            Assert.Equal(Math.Abs(guid.GetHashCode()), guid.ToInt32());
            // Math.Abs(int.MinValue) would throw OverflowException, so this checks that this hash
            // still yields a non-negative result.
            Assert.True(minHashGuid.ToInt32() >= 0);
        }
    }
}
