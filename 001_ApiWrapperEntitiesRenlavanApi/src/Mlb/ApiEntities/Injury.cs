/*
 * One injury entry bound from JSON and listed under ExpectedPlayer.Injuries. Its dates stay as
 * strings, so they are kept as sent and are not parsed or checked here.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Injury
    {
        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("start_date")]
        public string StartDate { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("update_date")]
        public string UpdateDate { get; set; }


    }
}
