/*
 * Records one player transaction with its type, code, description and destination team.
 * EffectiveDate stays a raw string, while LastModified is parsed into a DateTime, so only the
 * latter fails deserialization on a malformed date.
 */
using System;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Transfer
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }

        [JsonProperty("effective_date")]
        public string EffectiveDate { get; set; }

        [JsonProperty("last_modified")]
        public DateTime? LastModified { get; set; }

        [JsonProperty("transaction_type")]
        public string TransactionType { get; set; }

        [JsonProperty("transaction_code")]
        public string TransactionCode { get; set; }

        [JsonProperty("to_team")]
        public Team ToTeam { get; set; }
    }
}
