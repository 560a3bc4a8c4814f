/*
 * Extends PlayerCommon with the nullable AbOver flag and an OutcomeId string.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Hitter : PlayerCommon
    {
        [JsonProperty("ab_over")]
        public bool? AbOver { get; set; }
        [JsonProperty("outcome_id")]
        public string OutcomeId { get; set; }
    }
}
