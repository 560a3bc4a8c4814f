using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    /// <summary>
    /// One leaders category, such as points per game, with its ranked players.
    /// </summary>
    public class Category
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("ranks")]
        public List<Rank> Ranks { get; set; }
    }
}
