using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.Responses.Obsolete
{
    /// <summary>
    /// Players one team drafted in one year. The feed no longer serves it.
    /// </summary>
    public class TeamDraftSummary : Team
    {
        [JsonProperty("players")]
        public List<Player> Players { get; set; }
    }
}
