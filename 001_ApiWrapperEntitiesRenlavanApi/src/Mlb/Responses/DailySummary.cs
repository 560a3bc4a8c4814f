/*
 * Gives Newtonsoft a target for a daily summary response, binding only the league object and the
 * "_comment" text.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class DailySummary
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
