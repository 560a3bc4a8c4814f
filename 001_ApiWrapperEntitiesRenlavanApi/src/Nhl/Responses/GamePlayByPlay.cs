using System.Collections.Generic;
using ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.Responses
{
    /// <summary>
    /// Play-by-play of one game: its periods with their events, and the events the feed has
    /// withdrawn.
    /// </summary>
    public class GamePlayByPlay
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("periods")]
        public List<PlayByPlayPeriod> Periods { get; set; }

        [JsonProperty("deleted_events")]
        public List<DeletedEvent> DeletedEvents { get; set; }
    }
}
