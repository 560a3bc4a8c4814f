using System.Collections.Generic;
using Newtonsoft.Json;
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// Relief pitching: in game and season pitching it holds the same figures as Starters; in
    /// splits it holds the same split lists as SplitsStarters.
    /// </summary>
    public class Bullpen : Starters
    {
        [JsonProperty("day_night")]
        public List<PerformanceStatistics> DayNight { get; set; }

        [JsonProperty("hitter_hand")]
        public List<HitterHand> HitterHand { get; set; }

        [JsonProperty("home_away")]
        public List<PerformanceStatistics> HomeAway { get; set; }

        [JsonProperty("month")]
        public List<PerformanceStatistics> Month { get; set; }

        [JsonProperty("opponent")]
        public List<Opponent> Opponent { get; set; }

        [JsonProperty("surface")]
        public List<PerformanceStatistics> Surface { get; set; }

        [JsonProperty("total")]
        public List<Total> Total { get; set; }

        [JsonProperty("venue")]
        public List<Venue> Venue { get; set; }
    }
}
