/*
 * Newtonsoft.Json entity for one team's box score. It holds the numeric team id, the per-player
 * entries and a team-level Statistics block.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities
{
    public class TeamInBoxScore
    {
        [JsonProperty("teamId")]
        public int TeamId { get; set; }

        [JsonProperty("players")]
        public List<PlayerInformation> Players { get; set; }

        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }
    }
}
