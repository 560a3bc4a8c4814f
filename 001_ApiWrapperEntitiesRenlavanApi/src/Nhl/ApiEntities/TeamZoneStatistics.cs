using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    /// <summary>
    /// Shot zone figures of a team, with the figures of its players.
    /// </summary>
    public class TeamZoneStatistics : TeamCommon
    {
        [JsonProperty("statistics")]
        public ZoneStatistics Statistics { get; set; }

        [JsonProperty("goaltending")]
        public ZoneStatistics Goaltending { get; set; }

        [JsonProperty("players")]
        public List<PlayerZoneStatistics> Players { get; set; }
    }
}
