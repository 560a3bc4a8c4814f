using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Profile of one player: the player fields sit at the top level, with the team and the
    /// statistics of each season.
    /// </summary>
    public class PlayerProfile : PlayerDetails
    {
        [JsonProperty("team")]
        public TeamCommon Team { get; set; }

        [JsonProperty("seasons")]
        public List<SeasonTeamStatistics> Seasons { get; set; }
    }
}
