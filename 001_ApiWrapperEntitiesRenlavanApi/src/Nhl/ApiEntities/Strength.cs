using Newtonsoft.Json;
using ApiWrapper.JsonHelpers.Nhl;
using System;

namespace ApiWrapper.Entities.RenlavanApi.Nhl.ApiEntities {
    /// <summary>NHL v7: Strength</summary>
    public class Strength {
        /// <summary>Attribute type</summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>Attribute won</summary>
        [JsonProperty("won")]
        public int? Won { get; set; }

        /// <summary>Attribute lost</summary>
        [JsonProperty("lost")]
        public int? Lost { get; set; }

        /// <summary>Attribute win_pct</summary>
        [JsonProperty("win_pct")]
        public double? WinPct { get; set; }

        /// <summary>Attribute total</summary>
        [JsonProperty("total")]
        [JsonConverter(typeof(FlexibleTotalConverter))]
        public string Total { get; set; }

        /// <summary>Attribute opportunities</summary>
        [JsonProperty("opportunities")]
        public int? Opportunities { get; set; }

        /// <summary>Attribute shots</summary>
        [JsonProperty("shots")]
        public int? Shots { get; set; }

        /// <summary>Attribute goals</summary>
        [JsonProperty("goals")]
        public int? Goals { get; set; }

        /// <summary>Attribute time</summary>
        [JsonProperty("time")]
        public string Time { get; set; }

    }
}
