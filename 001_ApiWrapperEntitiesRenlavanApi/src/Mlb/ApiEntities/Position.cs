/*
 * Maps one position entry: counters, nested Assists, Error, Games and Steal objects, and the
 * players listed for it. Sixteen of its keys match the same keys in Seasontd with identical types.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Position
    {
        [JsonProperty("a")]
        public int? A { get; set; }

        [JsonProperty("assists")]
        public Assists Assists { get; set; }

        [JsonProperty("c_wp")]
        public int? CWp { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }

        [JsonProperty("dp")]
        public int? Dp { get; set; }

        /// <summary>
        /// Two distinct keys: error binds a plain count and errors binds the nested Error object;
        /// both may appear in the same payload.
        /// </summary>
        [JsonProperty("error")]
        public int? Error { get; set; }

        [JsonProperty("errors")]
        public Error Errors { get; set; }

        [JsonProperty("fpct")]
        public double? Fpct { get; set; }

        [JsonProperty("games")]
        public Games Games { get; set; }

        [JsonProperty("inn_1")]
        public int? Inn1 { get; set; }

        [JsonProperty("inn_2")]
        public double? Inn2 { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("pb")]
        public int? Pb { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }

        [JsonProperty("po")]
        public int? Po { get; set; }

        /// <summary>
        /// Named PositionText because C# forbids a member sharing its enclosing type's name
        /// Position; the attribute still binds the key position.
        /// </summary>
        [JsonProperty("position")]
        public string PositionText { get; set; }

        [JsonProperty("rf")]
        public double? Rf { get; set; }

        [JsonProperty("steal")]
        public Steal Steal { get; set; }

        [JsonProperty("tc")]
        public int? Tc { get; set; }

        [JsonProperty("tp")]
        public int? Tp { get; set; }
    }
}
