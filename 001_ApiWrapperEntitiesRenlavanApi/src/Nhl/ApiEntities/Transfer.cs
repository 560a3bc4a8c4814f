/*
 * Maps one player transaction from the JSON response onto properties keyed by their snake_case
 * names.
 */
using System;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    /// <summary>
    /// One transaction of a player, such as a trade or a signing.
    /// </summary>
    public class Transfer
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }

        /// <summary>
        /// Kept as the raw string from the response, unlike LastModified, which Json.NET parses
        /// into a DateTime and leaves null when the key is absent.
        /// </summary>
        [JsonProperty("effective_date")]
        public string EffectiveDate { get; set; }

        [JsonProperty("last_modified")]
        public DateTime? LastModified { get; set; }

        [JsonProperty("transaction_type")]
        public string TransactionType { get; set; }

        [JsonProperty("transaction_code")]
        public string TransactionCode { get; set; }

        [JsonProperty("to_team")]
        public TeamCommon ToTeam { get; set; }
    }
}
