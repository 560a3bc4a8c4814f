/*
 * Adds a nullable sequence number and a type string to the fields inherited from PlayerCommon.
 */
using System;
using Newtonsoft.Json;

namespace ApiWrapper.Entities.RenlavanApi.Mlb.ApiEntities
{
    public class Fielder : PlayerCommon
    {
        [JsonProperty("sequence")]
        public int? Sequence { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
