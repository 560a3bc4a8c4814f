/*
 * Groups PlayerExtended entries under one position identified by id, name and desc; Players is
 * null when the players key is absent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities
{
    public class PlayersInPosition
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }

        [JsonProperty("players")]
        public List<PlayerExtended> Players { get; set; }
    }
}
