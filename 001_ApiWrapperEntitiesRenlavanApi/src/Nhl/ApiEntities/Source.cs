using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Source</summary>
    public class Source {
        /// <summary>Attribute id</summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>Attribute title</summary>
        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>Attribute round</summary>
        [JsonProperty("round")]
        public int? Round { get; set; }

        /// <summary>Attribute outcome</summary>
        [JsonProperty("outcome")]
        public string Outcome { get; set; }

    }
}
