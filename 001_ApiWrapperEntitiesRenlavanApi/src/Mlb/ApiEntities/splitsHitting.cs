/*
 * Describes the split tables. Splits holds a hitting side and a pitching side, and both sides list
 * SplitsOverall groups; the pitching side adds bullpen and starters lists. Each group breaks the
 * figures down by a category key. The day/night, home/away, month and surface categories share
 * PerformanceStatistics, while the other categories have their own element types. Absent keys
 * leave the lists null rather than empty.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Splits
    {
        [JsonProperty("hitting")]
        public SplitsHitting Hitting { get; set; }

        [JsonProperty("pitching")]
        public SplitsPitching Pitching { get; set; }
    }

    public class SplitsHitting
    {
        [JsonProperty("overall")]
        public List<SplitsOverall> Overall { get; set; }
    }

    /// <summary>
    /// The same SplitsOverall shape serves both Hitting.Overall and Pitching.Overall, so a key
    /// added here appears under both sides.
    /// </summary>
    public class SplitsOverall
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

        [JsonProperty("pitcher_hand")]
        public List<PitcherHand> PitcherHand { get; set; }

        [JsonProperty("surface")]
        public List<PerformanceStatistics> Surface { get; set; }

        [JsonProperty("total")]
        public List<Total> Total { get; set; }

        [JsonProperty("venue")]
        public List<Venue> Venue { get; set; }
    }

    public class SplitsPitching
    {
        [JsonProperty("bullpen")]
        public List<Bullpen> Bullpen { get; set; }

        [JsonProperty("overall")]
        public List<SplitsOverall> Overall { get; set; }

        [JsonProperty("starters")]
        public List<SplitsStarters> Starters { get; set; }
    }

    /// <summary>
    /// Matches SplitsOverall except that it has no pitcher_hand list. Newtonsoft ignores unmatched
    /// keys by default, so such a key under starters is dropped.
    /// </summary>
    public class SplitsStarters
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
