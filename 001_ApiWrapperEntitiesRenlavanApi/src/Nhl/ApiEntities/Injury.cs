/*
 * Carries one injury record for PlayerExtended.Injuries. Every field, StartDate and UpdateDate
 * included, stays a raw string, so dates are neither parsed nor validated during deserialization.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class Injury
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("start_date")]
        public string StartDate { get; set; }

        [JsonProperty("update_date")]
        public string UpdateDate { get; set; }
    }
}
