/*
 * Describes a team in two layers. TeamCommon holds the abbreviation, id, market and name that
 * Standing also inherits, and Team adds game, roster and statistics data. The current, probable
 * and starting pitcher slots share PitcherCommon, and each list stays null when its key is
 * missing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Team : TeamCommon
    {
        [JsonProperty("current_pitcher")]
        public PitcherCommon CurrentPitcher { get; set; }

        /// <summary>
        /// Errors, hits and runs bind to DoubleWithDefault, while win and loss below are plain
        /// int?.
        /// </summary>
        [JsonProperty("errors")]
        public DoubleWithDefault Errors { get; set; }

        [JsonProperty("events")]
        public List<Event> Events { get; set; }

        [JsonProperty("hits")]
        public DoubleWithDefault Hits { get; set; }

        [JsonProperty("lineup")]
        public List<Lineup> Lineup { get; set; }

        [JsonProperty("loss")]
        public int? Loss { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }

        [JsonProperty("probable_pitcher")]
        public PitcherCommon ProbablePitcher { get; set; }

        [JsonProperty("roster")]
        public List<Roster> Roster { get; set; }

        [JsonProperty("runs")]
        public DoubleWithDefault Runs { get; set; }

        [JsonProperty("scoring")]
        public List<Scoring> Scoring { get; set; }

        [JsonProperty("starting_pitcher")]
        public PitcherCommon StartingPitcher { get; set; }

        /// <summary>
        /// Statistics nests the whole hitting, pitching, pitch-metric and fielding tree from the
        /// Statistics class.
        /// </summary>
        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        [JsonProperty("win")]
        public int? Win { get; set; }
    }

    public class TeamCommon
    {
        [JsonProperty("abbr")]
        public string Abbr { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("market")]
        public string Market { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
