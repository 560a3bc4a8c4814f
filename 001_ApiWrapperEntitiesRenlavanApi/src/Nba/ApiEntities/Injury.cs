/*
 * Carries one injury entry deserialized by Json.NET. Start and update dates stay raw strings, so
 * their format is never parsed or checked here and callers must parse them.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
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
