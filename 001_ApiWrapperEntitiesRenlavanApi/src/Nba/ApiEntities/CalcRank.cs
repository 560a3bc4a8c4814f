using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    /// <summary>
    /// Ranks the feed works out for a team in the standings; null when not given.
    /// </summary>
    public class CalcRank
    {
        [JsonProperty("league_rank")]
        public int? LeagueRank { get; set; }

        [JsonProperty("div_rank")]
        public int? DivRank { get; set; }

        [JsonProperty("div_tiebreak")]
        public string DivTiebreak { get; set; }

        [JsonProperty("conf_rank")]
        public int? ConfRank { get; set; }

        [JsonProperty("conf_tiebreak")]
        public string ConfTiebreak { get; set; }
    }
}
