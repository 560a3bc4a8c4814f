using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Star of the game</summary>
    public class Star {
        /// <summary>Attribute sequence</summary>
        [JsonProperty("sequence")]
        public int? Sequence { get; set; }

        /// <summary>Entity player</summary>
        [JsonProperty("player")]
        public Player Player { get; set; }

        /// <summary>Entity team</summary>
        [JsonProperty("team")]
        public TeamCommon Team { get; set; }

    }
}
