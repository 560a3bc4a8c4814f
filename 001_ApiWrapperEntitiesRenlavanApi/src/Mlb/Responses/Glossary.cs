/*
 * Gives Newtonsoft a target for the glossary response, a set of lookup lists. The lists cover
 * pitch types and outcomes, player and game statuses, runner outcomes, post-season games,
 * positions and transaction types. Each list binds to its snake_case JSON key and stays null when
 * that key is absent.
 */
namespace ApiWrapper.Entities.RenlavanApi.Mlb.Responses
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities;


    public class Glossary
    {
        [JsonProperty("pitch_types")]
        public List<PitchType> PitchTypes { get; set; }

        [JsonProperty("player_statuses")]
        public List<PlayerStatus> PlayerStatuses { get; set; }

        [JsonProperty("pitch_outcomes")]
        public List<PitchOutcome> PitchOutcomes { get; set; }

        [JsonProperty("game_statuses")]
        public List<GameStatus> GameStatuses { get; set; }

        [JsonProperty("runner_outcomes")]
        public List<RunnerOutcome> RunnerOutcomes { get; set; }

        [JsonProperty("post_season_games")]
        public List<PostSeasonGame> PostSeasonGames { get; set; }

        [JsonProperty("player_positions")]
        public List<PlayerPosition> PlayerPositions { get; set; }

        /// <summary>
        /// Typed as object, so Newtonsoft leaves each element as a JSON token object. Callers must
        /// convert the elements before reading their fields.
        /// </summary>
        [JsonProperty("transaction_types")]
        public List<object> TransactionTypes { get; set; }

        [JsonProperty("_comment")]
        public string Comment { get; set; }
    }
}
