using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Team Rank</summary>
    public class RankSimple {
        /// <summary>Attribute division</summary>
        [JsonProperty("division")]
        public int? Division { get; set; }

        /// <summary>Attribute conference</summary>
        [JsonProperty("conference")]
        public int? Conference { get; set; }

        /// <summary>Attribute clinched</summary>
        [JsonProperty("clinched")]
        public string Clinched { get; set; }

        /// <summary>Attribute wildcard</summary>
        [JsonProperty("wildcard")]
        public int? Wildcard { get; set; }

    }
}
