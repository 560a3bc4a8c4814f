using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Team statistics</summary>
    public class TeamStatistics : TeamCommon {
        /// <summary>Entity statistics</summary>
        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        /// <summary>Entity time_on_ice</summary>
        [JsonProperty("time_on_ice")]
        public TimeOnIceTotalsAndAverages TimeOnIceTotalsAndAverages { get; set; }

    }
}
