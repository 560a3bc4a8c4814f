/*
 * Newtonsoft.Json entity describing a team in a message. It holds names, tricodes, division and
 * conference, plus lists of per-period starters, staff and players. Any list whose key is missing
 * stays null rather than empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities
{
    public class TeamInformation
    {
        [JsonProperty("teamName")]
        public string TeamName { get; set; }

        [JsonProperty("teamCity")]
        public string TeamCity { get; set; }

        [JsonProperty("teamNameInternational")]
        public string TeamNameInternational { get; set; }

        [JsonProperty("teamTricode")]
        public string TeamTricode { get; set; }

        [JsonProperty("teamTricodeInternational")]
        public string TeamTricodeInternational { get; set; }

        [JsonProperty("division")]
        public string Division { get; set; }

        [JsonProperty("conference")]
        public string Conference { get; set; }

        /// <summary>
        /// The JSON key "starters" fills StarterPeriods, giving one StarterPeriod per period, each
        /// with its own player list.
        /// </summary>
        [JsonProperty("starters")]
        public List<StarterPeriod> StarterPeriods { get; set; }

        [JsonProperty("staff")]
        public List<Staff> Staff { get; set; }

        [JsonProperty("teamId")]
        public int TeamId { get; set; }

        /// <summary>
        /// A separate list from the players inside each starter period; nothing here keeps the two
        /// in step.
        /// </summary>
        [JsonProperty("players")]
        public List<PlayerInformation> Players { get; set; }
    }
}
