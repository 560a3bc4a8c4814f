using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Analytics of one team for one season, with its players.
    /// </summary>
    public class SeasonalAnalytics : TeamStatistics
    {
        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("players")]
        public List<PlayerStatistics> Players { get; set; }
    }
}
