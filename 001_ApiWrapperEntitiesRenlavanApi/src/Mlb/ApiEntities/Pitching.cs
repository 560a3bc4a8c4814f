/*
 * Groups one JSON pitching section: PlayersAndTeams groups for several statistics, single and
 * list-valued PitcherOfRecord entries, and nested Bullpen, Starters, Seasontd and
 * StatisticsOverall blocks.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Pitching
    {
        /// <summary>
        /// A list, like hold below, unlike loss, save and win, which each bind a single
        /// PitcherOfRecord.
        /// </summary>
        [JsonProperty("blown_save")]
        public List<PitcherOfRecord> BlownSave { get; set; }

        [JsonProperty("bullpen")]
        public Bullpen Bullpen { get; set; }

        /// <summary>
        /// The property name is plural but it binds the singular key earned_run_average; the
        /// attribute fixes the key, so the C# name can change without affecting the mapping.
        /// </summary>
        [JsonProperty("earned_run_average")]
        public PlayersAndTeams EarnedRunAverages { get; set; }

        [JsonProperty("games_completed")]
        public PlayersAndTeams GamesCompleted { get; set; }

        [JsonProperty("games_saved")]
        public PlayersAndTeams GamesSaved { get; set; }

        [JsonProperty("games_won")]
        public PlayersAndTeams GamesWon { get; set; }

        [JsonProperty("hold")]
        public List<PitcherOfRecord> Hold { get; set; }

        [JsonProperty("loss")]
        public PitcherOfRecord Loss { get; set; }

        [JsonProperty("overall")]
        public StatisticsOverall Overall { get; set; }

        [JsonProperty("save")]
        public PitcherOfRecord Save { get; set; }

        [JsonProperty("seasontd")]
        public Seasontd Seasontd { get; set; }

        [JsonProperty("starters")]
        public Starters Starters { get; set; }

        [JsonProperty("strikeouts")]
        public PlayersAndTeams Strikeouts { get; set; }

        [JsonProperty("whip")]
        public PlayersAndTeams Whip { get; set; }

        [JsonProperty("win")]
        public PitcherOfRecord Win { get; set; }
    }
}
