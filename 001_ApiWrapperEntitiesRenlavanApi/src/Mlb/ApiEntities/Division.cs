using System.Collections.Generic;
using Newtonsoft.Json;
namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    /// <summary>
    /// A division of a league with its teams, as the standings and hierarchy feeds nest it.
    /// </summary>
    public class Division
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("alias")]
        public string Alias { get; set; }

        [JsonProperty("teams")]
        public List<TeamDetailed> Teams { get; set; }
    }
}
