using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Conference and division ranks of one season, in the same nesting as the standings.
    /// </summary>
    public class Rankings
    {
        [JsonProperty("league")]
        public League League { get; set; }

        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("conferences")]
        public List<Conference> Conferences { get; set; }
    }
}
