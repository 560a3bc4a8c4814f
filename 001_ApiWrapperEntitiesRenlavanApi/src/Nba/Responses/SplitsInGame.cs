using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.Statistics;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Split statistics of one team for one season; each split is one row (a month, an opponent, a
    /// venue ...).
    /// </summary>
    public class SplitsInGame : Team
    {
        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("splits")]
        public List<Split> Splits { get; set; }
    }
}
