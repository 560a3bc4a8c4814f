/*
 * Records a player's draft pick.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    /// <summary>
    /// Where a player was drafted.
    /// </summary>
    public class Draft
    {
        [JsonProperty("team_id")]
        public string TeamId { get; set; }

        /// <summary>
        /// Year is nullable, so a missing year stays null.
        /// </summary>
        [JsonProperty("year")]
        public int? Year { get; set; }

        /// <summary>
        /// Round and pick are kept as text, so non-numeric values from the feed load without error.
        /// </summary>
        [JsonProperty("round")]
        public string Round { get; set; }

        [JsonProperty("pick")]
        public string Pick { get; set; }
    }
}
