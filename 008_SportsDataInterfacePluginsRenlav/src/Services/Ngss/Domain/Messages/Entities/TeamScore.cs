/*
 * Newtonsoft.Json entity for one team's live score state: score, fouls, bonus, timeouts,
 * challenges and per-period scores. The scalar fields are non-nullable ints, so a missing key
 * reads as 0.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SportsDataInterface.Plugins.RenlavanNba.Services.Ngss.Domain.Messages.Entities
{
    public class TeamScore
    {
        [JsonProperty("teamId")]
        public int TeamId { get; set; }

        [JsonProperty("score")]
        public int Score { get; set; }

        [JsonProperty("fouls")]
        public int Fouls { get; set; }

        [JsonProperty("foulsToGive")]
        public int FoulsToGive { get; set; }

        /// <summary>
        /// Kept as an integer rather than a bool.
        /// </summary>
        [JsonProperty("inBonus")]
        public int InBonus { get; set; }

        [JsonProperty("timeoutsRemaining")]
        public int TimeoutsRemaining { get; set; }

        [JsonProperty("timeoutsShortRemaining")]
        public int TimeoutsShortRemaining { get; set; }

        /// <summary>
        /// Per-period breakdown. It stays null when the "periods" key is absent, and nothing checks
        /// that it adds up to Score.
        /// </summary>
        [JsonProperty("periods")]
        public List<PeriodScore> Periods { get; set; }

        [JsonProperty("challengesRemaining")]
        public int ChallengesRemaining { get; set; }
    }
}
