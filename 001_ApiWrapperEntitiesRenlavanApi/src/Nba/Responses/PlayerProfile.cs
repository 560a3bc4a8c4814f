using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Profile of one player: the player fields sit at the top level, with the team and the seasons
    /// played.
    /// </summary>
    public class PlayerProfile : Player
    {
        [JsonProperty("team")]
        public Team Team { get; set; }

        [JsonProperty("seasons")]
        public List<Season> Seasons { get; set; }
    }
}
