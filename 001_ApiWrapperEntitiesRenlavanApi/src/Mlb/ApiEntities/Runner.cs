/*
 * Extends PlayerCommon with a runner's movement: starting and ending base, whether they were out,
 * an outcome id and the fielders involved.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Runner : PlayerCommon
    {
        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("ending_base")]
        public int? EndingBase { get; set; }

        [JsonProperty("fielders")]
        public List<Fielder> Fielders { get; set; }

        /// <summary>
        /// Nullable, so a missing key gives null, distinct from false.
        /// </summary>
        [JsonProperty("out")]
        public bool? Out { get; set; }

        [JsonProperty("outcome_id")]
        public string OutcomeId { get; set; }

        [JsonProperty("starting_base")]
        public int? StartingBase { get; set; }
    }
}
