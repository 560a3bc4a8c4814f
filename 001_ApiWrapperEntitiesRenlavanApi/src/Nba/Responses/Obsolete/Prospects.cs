using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses.Obsolete
{
    /// <summary>
    /// Draft prospects of one year. The feed no longer serves it.
    /// </summary>
    public class Prospects
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        [JsonProperty("prospects")]
        public List<Player> Players { get; set; }
    }
}
