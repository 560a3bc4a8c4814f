using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses
{
    /// <summary>
    /// Play-by-play of one game: its periods, each with its events in feed order.
    /// </summary>
    public class PlayByPlay
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("periods")]
        public List<Period> Periods { get; set; }
    }
}
