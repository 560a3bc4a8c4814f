using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// League leaders of one season in the goaltending categories, with ranks by strength.
    /// </summary>
    public class LeagueLeadersGoaltending
    {
        [JsonProperty("season")]
        public Season Season { get; set; }

        [JsonProperty("categories")]
        public List<Category> Categories { get; set; }
    }
}
