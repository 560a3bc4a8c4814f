using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Player shifts</summary>
    public class Shift {
        /// <summary>Attribute number</summary>
        [JsonProperty("number")]
        public int? Number { get; set; }

        /// <summary>Attribute start</summary>
        [JsonProperty("start")]
        public string Start { get; set; }

        /// <summary>Attribute end</summary>
        [JsonProperty("end")]
        public string End { get; set; }

        /// <summary>Attribute duration</summary>
        [JsonProperty("duration")]
        public string Duration { get; set; }

    }
}
