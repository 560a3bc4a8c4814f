using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Series</summary>
    public class Series {
        /// <summary>Attribute id</summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>Attribute title</summary>
        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>Attribute status</summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>Attribute round</summary>
        [JsonProperty("round")]
        public int? Round { get; set; }

        /// <summary>Attribute start_date</summary>
        [JsonProperty("start_date")]
        public string StartDate { get; set; }

        /// <summary>Collection participants</summary>
        [JsonProperty("participants")]
        public List<Participant> Participants { get; set; }

        /// <summary>Collection games</summary>
        [JsonProperty("games")]
        public List<Game> Games { get; set; }

    }
}
