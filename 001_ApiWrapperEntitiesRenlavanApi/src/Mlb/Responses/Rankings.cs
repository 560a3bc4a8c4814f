/*
 * Gives Newtonsoft a target for a rankings response, which carries only the league object and
 * "_comment" text.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class Rankings
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
