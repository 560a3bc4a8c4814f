using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities.TeamInformation;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nba.ApiEntities
{
    /// <summary>
    /// A conference with its divisions; a league without divisions lists the teams on the
    /// conference itself.
    /// </summary>
    public class Conference
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("alias")]
        public string Alias { get; set; }

        [JsonProperty("divisions")]
        public List<Division> Divisions { get; set; }

        [JsonProperty("teams")]
        public List<TeamPerformance> Teams { get; set; }
    }
}
