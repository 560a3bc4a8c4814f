using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Conference and division ranks of one season, in the same nesting as the standings.
    /// </summary>
    public class Rankings
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("conferences")]
        public List<Conference> Conferences { get; set; }
    }
}
