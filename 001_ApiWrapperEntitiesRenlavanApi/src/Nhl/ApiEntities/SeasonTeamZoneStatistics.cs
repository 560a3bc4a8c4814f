using Newtonsoft.Json;
using System.Collections.Generic;
using Com = ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Season team zone statistics</summary>
    public class SeasonTeamZoneStatistics : Com.Season {
        /// <summary>Collection teams</summary>
        [JsonProperty("teams")]
        public List<TeamZoneStatistics> Teams { get; set; }

    }
}
