/*
 * Per-game player entry used by GameSummaryTeam.Players; like PlayerStatistics, except that its
 * time_on_ice key maps to a TimeOnIce object.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class PlayerStatisticsGameSummary : PlayerExtended
    {
        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        [JsonProperty("time_on_ice")]
        public TimeOnIce TimeOnIce { get; set; }

        [JsonProperty("goaltending")]
        public Goaltending Goaltending { get; set; }
    }
}
