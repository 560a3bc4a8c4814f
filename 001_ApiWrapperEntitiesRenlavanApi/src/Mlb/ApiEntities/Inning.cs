/*
 * One inning bound from JSON: its number and sequence as nullable ints, its scoring, and the Half
 * list through which the inning's events are reached.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Inning
    {
        [JsonProperty("halfs")]
        public List<Half> Halfs { get; set; }

        [JsonProperty("number")]
        public int? Number { get; set; }

        [JsonProperty("scoring")]
        public Scoring Scoring { get; set; }

        [JsonProperty("sequence")]
        public int? Sequence { get; set; }
    }
}
