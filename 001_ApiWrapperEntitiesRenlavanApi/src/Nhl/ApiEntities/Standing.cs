using Newtonsoft.Json;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Standings</summary>
    public class Standing {
        /// <summary>Attribute id</summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>Attribute name</summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>Attribute market</summary>
        [JsonProperty("market")]
        public string Market { get; set; }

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
