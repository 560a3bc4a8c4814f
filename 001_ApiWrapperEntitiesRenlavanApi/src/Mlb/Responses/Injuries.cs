/*
 * Gives Newtonsoft a target for an injuries response: the league and a list of detailed team
 * entries.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class Injuries
    {
        [JsonProperty("league")]
        public League League { get; set; }

        /// <summary>
        /// Uses TeamDetailed, the same team type the league depth chart response uses.
        /// </summary>
        [JsonProperty("teams")]
        public List<TeamDetailed> Teams { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
