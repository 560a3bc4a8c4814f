using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Shot zones of one player: the player fields sit at the top level, with the figures of each
    /// season and team.
    /// </summary>
    public class SeasonalShotZones : Player
    {
        [JsonProperty("seasons")]
        public List<SeasonTeamZoneStatistics> Seasons { get; set; }
    }
}
