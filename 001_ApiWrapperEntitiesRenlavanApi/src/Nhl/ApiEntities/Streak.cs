using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Streak</summary>
    public class Streak {
        /// <summary>Attribute kind</summary>
        [JsonProperty("kind")]
        public string Kind { get; set; }

        /// <summary>Attribute length</summary>
        [JsonProperty("length")]
        public int? Length { get; set; }

    }
}
