/*
 * Response content for one user, adding profile fields, point balances and a history list to the
 * base response content it inherits.
 */
using System;
using System.Collections.ObjectModel;

using Clients.SailPlay.Base;
using Clients.SailPlay.Enums;

using Newtonsoft.Json;

namespace Clients.SailPlay.Models
{
    public class UserData:BaseSailPlayResponceContent
    {
        [JsonProperty("last_name")]
        public string LastName { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("middle_name")]
        public string MiddleName { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("origin_user_id")]
        public string OriginUserId { get; set; }

        /// <summary>
        /// Read into the Gender enum, whose NotSpecified member is the one the request side leaves
        /// out when sending.
        /// </summary>
        [JsonProperty("sex")]
        public Gender Sex { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("referral_promocode")]
        public string ReferralPromocode { get; set; }

        /// <summary>
        /// Nullable, so an absent or null birth date stays null instead of failing deserialization.
        /// </summary>
        [JsonProperty("birth_date")]
        public DateTime? BirthDate { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("auth_hash")]
        public string AuthHash { get; set; }

        /// <summary>
        /// A nested object; it stays null when the response has no points field.
        /// </summary>
        [JsonProperty("points")]
        public UserPoints Points { get; set; }

        [JsonProperty("history")]
        public ReadOnlyCollection<HistoryRow> History { get; set; }
    }
}
