using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Team record</summary>
    public class Record {
        /// <summary>Entity faceoffs</summary>
        [JsonProperty("faceoffs")]
        public Faceoffs Faceoffs { get; set; }

        /// <summary>Entity statistics</summary>
        [JsonProperty("statistics")]
        public Statistics Statistics { get; set; }

        /// <summary>Entity shootout</summary>
        [JsonProperty("shootout")]
        public GameplayStatistics Shootout { get; set; }

        /// <summary>Entity goaltending</summary>
        [JsonProperty("goaltending")]
        public Goaltending Goaltending { get; set; }

    }
}
