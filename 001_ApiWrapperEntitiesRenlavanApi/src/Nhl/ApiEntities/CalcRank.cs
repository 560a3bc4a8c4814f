using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// CalcRank object.
    /// </summary>
    public class CalcRank
    {
        /// <summary>
        /// Rank of game at divisional level (if tiebreaker necessary)
        /// </summary>
        [JsonProperty("div_rank")]
        public int? DivRank { get; set; }

        /// <summary>
        /// Text note on the tiebreak, paired with DivRank. Either may be null when no tiebreak is
        /// given.
        /// </summary>
        [JsonProperty("div_tiebreak")]
        public string DivTiebreak { get; set; }

        /// <summary>
        /// Rank of game at conference level (if tiebreaker necessary)
        /// </summary>
        [JsonProperty("conf_rank")]
        public int? ConfRank { get; set; }

        /// <summary>
        /// Text companion to ConfRank, in the same way DivTiebreak goes with DivRank.
        /// </summary>
        [JsonProperty("conf_tiebreak")]
        public string ConfTiebreak { get; set; }
    }
}
