/*
 * Maps a position descriptor with desc, id and label strings; each stays null when its key is
 * absent.
 */
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class PlayerPosition
    {
        [JsonProperty("desc")]
        public string Desc { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }
    }
}
