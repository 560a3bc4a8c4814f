/*
 * Extends the common Season with the player's teams. The base is fully qualified because, inside
 * this class, Season names the class itself.
 */
using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Common.ApiEntities;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    public class Season : Common.ApiEntities.Season
    {
        [JsonProperty("teams")]
        public List<TeamInPlayerProfile> Teams { get; set; }
    }
}
