/*
 * One scheduled game: its id, the home and away team ids and summaries, the start time and the
 * arena.
 */
using System;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.NgssApi.Nba.ApiEntities
{
    public class Game
    {
        [JsonProperty("gameId")]
        public string GameId { get; set; } = string.Empty;

        [JsonProperty("homeId")]
        public int HomeId { get; set; }

        [JsonProperty("awayId")]
        public int AwayId { get; set; }

        /// <summary>
        /// These have no initializer, so they stay null when their key is absent, unlike the string
        /// fields.
        /// </summary>
        [JsonProperty("homeTeam")]
        public Team HomeTeam { get; set; }

        [JsonProperty("awayTeam")]
        public Team AwayTeam { get; set; }

        /// <summary>
        /// This is nullable, so a missing or null gameTimeUTC gives null instead of
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty("gameTimeUTC")]
        public DateTime? GameTimeUtc { get; set; }

        [JsonProperty("arena")]
        public Arena Arena { get; set; }
    }
}
