/*
 * Groups leader lists for points, rebounds and assists. Each is a list of LeaderStatistic entries
 * read from the matching JSON array, and an absent key leaves that list null.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Leaders
    {
        [JsonProperty("points")]
        public List<LeaderStatistic> Points { get; set; }

        [JsonProperty("rebounds")]
        public List<LeaderStatistic> Rebounds { get; set; }

        [JsonProperty("assists")]
        public List<LeaderStatistic> Assists { get; set; }
    }
}
