using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses.Obsolete
{
    /// <summary>
    /// Trades of one year. The feed no longer serves it.
    /// </summary>
    public class Trades
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        [JsonProperty("trades")]
        public List<Transfer> Transfers { get; set; }
    }
}
