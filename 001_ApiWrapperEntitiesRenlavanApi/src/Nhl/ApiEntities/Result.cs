using Newtonsoft.Json;
using ApiWrapper.JsonHelpers.Nhl;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Game result</summary>
    public class Result {
        /// <summary>Attribute season_id</summary>
        [JsonProperty("season_id")]
        public string SeasonId { get; set; }

        /// <summary>Attribute id</summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>Attribute last_modified</summary>
        [JsonProperty("last_modified")]
        public DateTime? LastModified { get; set; }

        /// <summary>Attribute sr_id</summary>
        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        /// <summary>Attribute reference</summary>
        [JsonProperty("reference")]
        public string Reference { get; set; }

    }
}
