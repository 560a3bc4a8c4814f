using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Profile of one team: the team fields sit at the top level, with venue, colors, coaches and
    /// roster.
    /// </summary>
    public class TeamProfileRosters : Team
    {
        [JsonProperty("venue")]
        public Venue Venue { get; set; }

        [JsonProperty("team_colors")]
        public List<TeamColor> TeamColors { get; set; }

        [JsonProperty("coaches")]
        public List<Coach> Coaches { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }
    }
}
