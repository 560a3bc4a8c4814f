/*
 * One transaction: its description, code and type, the source and destination teams as TeamCommon,
 * and its dates.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    using Newtonsoft.Json;
    using System;
    public partial class Transaction
    {
        [JsonProperty("desc")]
        public string Desc { get; set; }

        /// <summary>
        /// effective_date stays a raw string, while last_modified is parsed into a nullable
        /// DateTime that is null when absent.
        /// </summary>
        [JsonProperty("effective_date")]
        public string EffectiveDate { get; set; }

        [JsonProperty("from_team")]
        public TeamCommon FromTeam { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("last_modified")]
        public DateTime? LastModified { get; set; }

        [JsonProperty("to_team")]
        public TeamCommon ToTeam { get; set; }

        [JsonProperty("transaction_code")]
        public string TransactionCode { get; set; }

        [JsonProperty("transaction_type")]
        public string TransactionType { get; set; }
    }
}
