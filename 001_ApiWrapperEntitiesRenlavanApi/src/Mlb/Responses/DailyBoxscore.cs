/*
 * Gives Newtonsoft a target for a daily boxscore response, binding the JSON "league" object and
 * the payload's "_comment" text.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class DailyBoxscore
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
