/*
 * Gives Newtonsoft a target for league leaders. It is keyed by season with a list of leagues and
 * has no top-level league.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class LeagueLeaders
    {
        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("leagues")]
        public List<League> Leagues { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
