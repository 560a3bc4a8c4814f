/*
 * Gives Newtonsoft a target for a league-wide depth chart: the league and its detailed teams.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class LeagueDepthChart
    {
        [JsonProperty("league")]
        public League League { get; set; }

        /// <summary>
        /// A response without a "teams" key leaves this list null rather than empty.
        /// </summary>
        [JsonProperty("teams")]
        public List<TeamDetailed> Teams { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
