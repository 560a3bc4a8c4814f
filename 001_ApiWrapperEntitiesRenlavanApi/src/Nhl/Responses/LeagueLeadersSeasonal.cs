using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// League leaders of one season, as TeamLeadersSeasonal gives them for a team.
    /// </summary>
    public class LeagueLeadersSeasonal
    {
        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("categories")]
        public List<LeaderCategory> Categories { get; set; }
    }
}
