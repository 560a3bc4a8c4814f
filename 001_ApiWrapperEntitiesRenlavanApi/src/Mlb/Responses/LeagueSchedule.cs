/*
 * Gives Newtonsoft a target for a season schedule. It combines the league, the season, and the
 * season's games as GameData entries, the type DailySchedule also uses.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class LeagueSchedule
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("games")]
        public List<GameData> Games { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
