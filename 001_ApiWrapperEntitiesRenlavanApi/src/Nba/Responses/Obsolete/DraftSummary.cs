using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses.Obsolete
{
    /// <summary>
    /// Players drafted in one year, each with his draft pick (Player.Draft). The feed no longer
    /// serves it.
    /// </summary>
    public class DraftSummary
    {
        [JsonProperty("league")]
        public Common.ApiEntities.League League { get; set; }

        [JsonProperty("players")]
        public List<Player> Players { get; set; }
    }
}
