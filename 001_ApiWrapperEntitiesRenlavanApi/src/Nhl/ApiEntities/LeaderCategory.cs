/*
 * Pairs a category label, kept as raw text in CategoryString, with that category's ranked Leader
 * rows.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class LeaderCategory
    {
        [JsonProperty("category")]
        public string CategoryString { get; set; }

        [JsonProperty("leaders")]
        public List<Leader> Leaders { get; set; }
    }
}
