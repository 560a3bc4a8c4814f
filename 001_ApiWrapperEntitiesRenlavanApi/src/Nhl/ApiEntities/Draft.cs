using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Draft object, containing draft information about a given player
    /// </summary>
    public class Draft
    {
        /// <summary>
        /// The id of the team, that drafted this player.
        /// </summary>
        [JsonProperty("team_id")]
        public string TeamId { get; set; }

        /// <summary>
        /// Year of the draft.
        /// </summary>
        [JsonProperty("year")]
        public int? Year { get; set; }

        /// <summary>
        /// Round number.
        /// </summary>
        [JsonProperty("round")]
        public string Round { get; set; }

        /// <summary>
        /// Position of the player in this round.
        /// </summary>
        [JsonProperty("pick")]
        public string Pick { get; set; }
    }
}
