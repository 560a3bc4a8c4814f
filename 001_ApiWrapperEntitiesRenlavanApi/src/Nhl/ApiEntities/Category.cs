using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
/// <summary>
    /// Categories object, containing a list of categories.
    /// </summary>
    public class Category
    {
        /// <summary>
        /// Category name. Ranks holds the situational ranks under this name.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Kept as free text, with no fixed set of values checked here.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Rank object, conatining the rank of a player for a given situation..
        /// </summary>
        [JsonProperty("ranks")]
        public List<RankSituational> Ranks { get; set; }
    }
}
