/*
 * Gives Newtonsoft a target for the league hierarchy: one top-level league plus a nested list of
 * leagues.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class LeagueHierarchy
    {
        [JsonProperty("league")]
        public League League { get; set; }

        /// <summary>
        /// Separate from League: this list binds the plural "leagues" key, while League binds the
        /// singular "league" key.
        /// </summary>
        [JsonProperty("leagues")]
        public List<League> Leagues { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
