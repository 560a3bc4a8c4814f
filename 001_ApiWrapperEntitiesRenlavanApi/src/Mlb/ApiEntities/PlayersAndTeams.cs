/*
 * Pairs a Player list with a TeamDetailed list; Pitching uses it for several of its statistics.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class PlayersAndTeams
    {
        [JsonProperty("players")]
        public List<Player> Players { get; set; }

        [JsonProperty("teams")]
        public List<TeamDetailed> Teams { get; set; }
    }
}
