/*
 * Checks that a profile response in JSON deserializes through Newtonsoft.Json into UserData,
 * including its nested points object and its history list.
 */
using System;

using Clients.SailPlay.Enums;
using Clients.SailPlay.Models;

using Newtonsoft.Json;

using Xunit;

namespace Clients.SailPlay.Tests
{
    public class UserDataTests
    {
        [Fact]
        public void ProfileJsonIsReadIntoUserData()
        {
            // Sex comes as the number 2 and must map to Gender.Female, birth_date is an explicit
            // null, and id is a quoted string.
            const string json = @"{""status"":""ok"",""id"":""77"",""first_name"":""Anna"",""sex"":2,""birth_date"":null,
                ""points"":{""confirmed"":120,""unconfirmed"":5,""spent"":30,""total"":125},
                ""history"":[{""name"":""Purchase"",""action"":""purchase"",""action_date"":""2021-04-02T10:15:00"",
                    ""points_delta"":-30,""is_completed"":true}]}";

            var user = JsonConvert.DeserializeObject<UserData>(json);

            Assert.Equal("ok", user.Status);
            Assert.Equal("Anna", user.FirstName);
            Assert.Equal(Gender.Female, user.Sex);
            Assert.Null(user.BirthDate);
            Assert.Equal(120, user.Points.Confirmed);
            Assert.Equal(125, user.Points.Total);
            // Single both checks that the list has exactly one row and returns that row.
            var row = Assert.Single(user.History);
            Assert.Equal("purchase", row.Action);
            // action_date has no offset, and DateTime equality ignores Kind, so only the written
            // date and time must match.
            Assert.Equal(new DateTime(2021, 4, 2, 10, 15, 0), row.ActionDate);
            Assert.Equal(-30, row.PointsDelta);
            Assert.True(row.IsCompleted);
        }
    }
}
