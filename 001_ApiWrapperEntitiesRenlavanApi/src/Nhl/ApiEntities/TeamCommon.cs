using System;
using Newtonsoft.Json;
using ApiWrapper.JsonHelpers.Nhl;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Team common</summary>
    public class TeamCommon {
        /// <summary>Attribute id</summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>Attribute name</summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>Attribute market</summary>
        [JsonProperty("market")]
        public string Market { get; set; }

        /// <summary>Attribute sr_id</summary>
        [JsonProperty("sr_id")]
        public string SrId { get; set; }

        /// <summary>Attribute reference</summary>
        [JsonProperty("reference")]
        public string Reference { get; set; }

        /// <summary>Attribute alias</summary>
        [JsonProperty("alias")]
        public string Alias { get; set; }

        /// <summary>Attribute points</summary>
        [JsonProperty("points")]
        public int? Points { get; set; }

        /// <summary>Attribute strength</summary>
        [JsonProperty("strength")]
        public string Strength { get; set; }

        /// <summary>Attribute seed</summary>
        [JsonProperty("seed")]
        public int? Seed { get; set; }

    }
}
