using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// League leaders of one day, as TeamLeadersDaily gives them for a team.
    /// </summary>
    public class LeagueLeadersDaily
    {
        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("categories")]
        public List<LeaderCategory> Categories { get; set; }
    }
}
